// Stand-in for UnityEngine.Object, GameObject, Component, Behaviour and MonoBehaviour: objects that compare equal
// to null once destroyed, deferred Destroy, Instantiate with "(Clone)", Find by path and name, tags, components
// by type and by class name, and SendMessage. No rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 4, NotEditable = 8 }
	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

	public class Object
	{
		public virtual string name { get; set; }
		public HideFlags hideFlags { get; set; }
		internal bool destroyed;

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		/// <summary>
		/// Destruction waits until the end of Player.Frame, after OnGUI, so an object destroyed
		/// during Update still gets that frame's LateUpdate and OnGUI in this stub, unlike Unity,
		/// which destroys it after the current Update loop and before rendering.
		/// </summary>
		public static void Destroy(Object o) { if (!IsNull(o)) Player.pendingDestroys.Add(o); }
		public static void DestroyObject(Object o) { Destroy(o); }

		public static Object Instantiate(Object original) { return Instantiate(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Instantiate(original, (Vector3?)position, rotation); }

		// The clone is placed before its Awake runs, as in Unity.
		static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original is GameObject go) return Clone(go, position, rotation);
			if (original is Component c) return Clone(c.gameObject, position, rotation).GetComponent(c.GetType());
			// Any object that is neither a GameObject nor a Component is copied with
			// MemberwiseClone in this stub, so its reference-type fields stay shared with the
			// original, unlike Unity, which builds an independent copy.
			var copy = (Object)original.MemberwiseClone();
			copy.name = original.name + "(Clone)";
			return copy;
		}
		static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation)
		{
			var map = new Dictionary<object, object>();
			var copy = CopyTree(original, null, map);
			copy.name = original.name + "(Clone)";
			if (position != null) copy.transform.position = position.Value;
			if (rotation != null) copy.transform.rotation = rotation.Value;
			foreach (var pair in map)
				if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
			Player.roots.Add(copy);
			Player.AwakeTree(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name, false);
			map[src] = go;
			map[src.transform] = go.transform;
			go.tag = src.tag;
			go.activeSelf = src.activeSelf;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			if (parent != null) go.transform.AttachLocal(parent);
			foreach (var c in src.components)
			{
				if (c is Transform) continue;
				var nc = go.AddComponentNoAwake(c.GetType());
				map[c] = nc;
			}
			foreach (var child in src.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		internal static bool Serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
			return f.IsPublic || f.GetCustomAttribute<SerializeField>() != null;
		}

		internal static IEnumerable<FieldInfo> SerializedFields(Type t)
		{
			for (; t != null && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f)) yield return f;
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			foreach (var f in SerializedFields(src.GetType())) f.SetValue(dst, CopyValue(f.GetValue(src), map));
			if (src is Renderer r) ((Renderer)dst).CopyFrom(r);
			if (src is AudioSource a) { ((AudioSource)dst).clip = a.clip; ((AudioSource)dst).loop = a.loop; }
			if (src is Behaviour b) ((Behaviour)dst).enabled = b.enabled;
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			if (v is Object) return map.TryGetValue(v, out var m) ? m : v;
			if (v is System.Array arr && !arr.GetType().GetElementType().IsValueType)
			{
				var na = (System.Array)arr.Clone();
				for (int i = 0; i < na.Length; i++) na.SetValue(CopyValue(arr.GetValue(i), map), i);
				return na;
			}
			var t = v.GetType();
			if (t.IsClass && t != typeof(string) && t.IsSerializable && !(v is Delegate) && t.GetConstructor(Type.EmptyTypes) != null)
			{
				var copy = Activator.CreateInstance(t);
				CopyFields(v, copy, map);
				return copy;
			}
			return v;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = (Transform)AddComponentNoAwake(typeof(Transform));
			if (inScene) Player.roots.Add(this);
		}
		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }

		public bool active { get { return activeSelf; } set { SetActive(value); } }
		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null ? Player.roots.Contains(this) : transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value && activeInHierarchy) Player.AwakeTree(this);
		}
		public void SetActiveRecursively(bool value)
		{
			activeSelf = value;
			foreach (var c in transform.children) c.gameObject.SetActiveRecursively(value);
			if (value && activeInHierarchy) Player.AwakeTree(this);
		}

		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }

		internal Component AddComponentNoAwake(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			return c;
		}
		public Component AddComponent(Type type)
		{
			var c = AddComponentNoAwake(type);
			if (activeInHierarchy) Player.Awake(c);
			return c;
		}
		public Component GetComponent(Type type)
		{
			foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (var c in components) if (!c.destroyed && c.GetType().Name == type) return c;
			return null;
		}
		internal List<Component> GetComponents(Type type)
		{
			return components.FindAll(c => !c.destroyed && type.IsInstanceOfType(c));
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		/// <summary>
		/// The message reaches this object's components whether or not the object is active in this
		/// stub, unlike Unity, which does not send messages to inactive objects.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (var c in components.ToArray())
			{
				var m = Player.FindMethod(c.GetType(), methodName);
				if (m == null || c.destroyed) continue;
				received = true;
				Player.Call(c, m, value);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			if (name.StartsWith("/"))
			{
				var parts = name.Substring(1).Split('/');
				foreach (var root in Player.roots.ToArray())
				{
					if (root.name != parts[0] || !root.activeInHierarchy) continue;
					var t = parts.Length == 1 ? root.transform : root.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			if (name.Contains("/"))
			{
				foreach (var go in Player.AllObjects())
				{
					var t = go.transform.Find(name.Substring(name.IndexOf('/') + 1));
					if (go.name == name.Substring(0, name.IndexOf('/')) && t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			foreach (var go in Player.AllObjects()) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindWithTag(string tag)
		{
			foreach (var go in Player.AllObjects()) if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

		/// <summary>
		/// The primitive gets only a Renderer and a Collider whose shape records the type in this
		/// stub, unlike Unity, which adds a MeshFilter, a MeshRenderer and a collider of a type
		/// fitting the shape.
		/// </summary>
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			var go = new GameObject(type.ToString());
			go.AddComponent(typeof(Renderer));
			((Collider)go.AddComponent(typeof(Collider))).shape = type;
			return go;
		}
	}

	public class Component : Object
	{
		GameObject owner;
		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		// As in Unity, a component's name is its GameObject's.
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public Transform transform { get { return owner.transform; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Camera camera { get { return owner.camera; } }
		public AudioSource audio { get { return owner.audio; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public void SendMessage(string methodName) { owner.SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object waitFor;
		internal float resumeAt;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public bool useGUILayout = true;
		public Coroutine StartCoroutine(IEnumerator routine) { return Player.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return Player.StartCoroutine(this, routine); }
		public void StopAllCoroutines() { Player.coroutines.ForEach(c => { if (c.owner == this) c.done = true; }); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class ContextMenu : Attribute { public ContextMenu(string name) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}
