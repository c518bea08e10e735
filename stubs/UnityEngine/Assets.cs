// Stand-in for Unity's levels, prefabs, Resources and asset bundles: reads the plain text stand-ins in
// stubs/Assets/ (Levels/N.txt, Prefabs/X.txt, Bundles/X.unity3D.txt), and gives blank placeholders for the
// missing art and sound. One line an object:
//   path shape [pos=x,y,z] [rot=x,y,z] [scale=x,y,z] [tag=T] [inactive] [nocollider] [tex=path] [Class] [Class.field=value]
// shape is empty, plane, cube or quad; a path seen again adds to the same object; a value is @path (an object,
// or the #n-th component of the field's type on it), res:path (Resources.Load) or a literal; an array's items
// are given one after another, split by |. A material (Materials/X) is a blank one whose texture is named by its path.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Assets
	{
		static string dir;
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static string Dir
		{
			get
			{
				if (dir != null) return dir;
				for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
					if (Directory.Exists(Path.Combine(d.FullName, "stubs", "Assets"))) return dir = Path.Combine(d.FullName, "stubs", "Assets");
				return dir = Path.Combine("stubs", "Assets");
			}
			set { dir = value; }
		}

		internal static Object Load(string path, Type type)
		{
			if (cache.TryGetValue(path + "|" + type, out var found) && found) return found;
			Object o;
			if (type == typeof(GameObject))
			{
				var file = Path.Combine(Dir, path + ".txt");
				o = File.Exists(file) ? Build(file, false)[0] : null;
			}
			else if (typeof(AudioClip).IsAssignableFrom(type)) o = new AudioClip { name = path };
			else if (typeof(GUISkin).IsAssignableFrom(type)) o = new GUISkin { name = path };
			else if (type == typeof(Material)) o = new Material { name = path, mainTexture = (Texture)Load(path, typeof(Texture2D)) };
			else o = new Texture2D(Texture.PlaceholderSize, Texture.PlaceholderSize) { name = path };
			cache[path + "|" + type] = o;
			return o;
		}

		// Builds the objects of one stand-in file; in the level when inScene, else as a prefab or bundle asset.
		internal static List<GameObject> Build(string file, bool inScene)
		{
			var objects = new Dictionary<string, GameObject>();
			var built = new List<GameObject>();
			var fields = new List<(Component, string, string)>();
			foreach (var raw in File.ReadAllLines(file))
			{
				var line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				var tokens = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				var path = tokens[0];
				if (!objects.TryGetValue(path, out var go))
				{
					int slash = path.LastIndexOf('/');
					go = new GameObject(path.Substring(slash + 1), false);
					if (slash < 0) { if (inScene) Player.roots.Add(go); }
					else go.transform.AttachLocal(objects[path.Substring(0, slash)].transform);
					objects[path] = go;
					built.Add(go);
					if (tokens.Length > 1 && tokens[1] != "empty")
					{
						go.AddComponentNoAwake(typeof(Renderer));
						var shape = (PrimitiveType)Enum.Parse(typeof(PrimitiveType), tokens[1], true);
						if (Array.IndexOf(tokens, "nocollider") < 0) ((Collider)go.AddComponentNoAwake(typeof(Collider))).shape = shape;
					}
				}
				Component last = null;
				for (int i = 2; i < tokens.Length; i++)
				{
					var t = tokens[i];
					int eq = t.IndexOf('=');
					var key = eq < 0 ? t : t.Substring(0, eq);
					var value = eq < 0 ? null : t.Substring(eq + 1);
					if (key == "pos") go.transform.localPosition = Vector(value);
					else if (key == "rot") go.transform.localEulerAngles = Vector(value);
					else if (key == "scale") go.transform.localScale = Vector(value);
					else if (key == "tag") go.tag = value;
					else if (key == "inactive") go.activeSelf = false;
					else if (key == "nocollider") { }
					else if (key == "tex") go.renderer.material.mainTexture = (Texture)Load(value, typeof(Texture2D));
					else if (key.Contains(".")) fields.Add((Last(go, key.Substring(0, key.IndexOf('.')), last), key.Substring(key.IndexOf('.') + 1), value));
					else last = go.AddComponentNoAwake(FindType(key));
				}
			}
			foreach (var go in built)
				foreach (var c in go.components) FillSerialized(c);
			foreach (var (c, field, value) in fields) SetField(c, field, value, objects);
			return built;
		}

		static Component Last(GameObject go, string typeName, Component last)
		{
			if (last != null && last.GetType().Name == typeName) return last;
			return go.components.FindLast(c => c.GetType().Name == typeName);
		}

		static Vector3 Vector(string s)
		{
			var p = s.Split(',');
			return new Vector3(Num(p[0]), Num(p[1]), Num(p[2]));
		}
		static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		internal static Type FindType(string name)
		{
			if (types.TryGetValue(name, out var t)) return t;
			// As the player loads the game's scripts from its own folder: every assembly beside this one.
			foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
				if (!Path.GetFileName(file).StartsWith("System") && !Path.GetFileName(file).StartsWith("Microsoft"))
					try { Assembly.Load(AssemblyName.GetAssemblyName(file)); } catch (Exception) { }
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				t = asm.GetType(name) ?? asm.GetType("UnityEngine." + name);
				if (t != null && typeof(Component).IsAssignableFrom(t)) return types[name] = t;
			}
			throw new InvalidOperationException("no component class " + name);
		}

		// As Unity's serialiser: a null serialised field of a [Serializable] class or array type gets an empty one.
		static void FillSerialized(Component c)
		{
			if (!(c is MonoBehaviour)) return;
			foreach (var f in Object.SerializedFields(c.GetType()))
			{
				if (f.GetValue(c) != null) continue;
				var ft = f.FieldType;
				if (ft.IsArray) f.SetValue(c, System.Array.CreateInstance(ft.GetElementType(), 0));
				else if (ft.IsClass && ft.IsSerializable && !typeof(Object).IsAssignableFrom(ft) && ft != typeof(string) && ft.GetConstructor(Type.EmptyTypes) != null)
					f.SetValue(c, Activator.CreateInstance(ft));
			}
		}

		static void SetField(Component c, string name, string value, Dictionary<string, GameObject> objects)
		{
			var f = c.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			var p = f == null ? c.GetType().GetProperty(name) : null;
			var type = f != null ? f.FieldType : p.PropertyType;
			var v = Value(value, type, objects);
			if (f != null) f.SetValue(c, v); else p.SetValue(c, v);
		}

		static object Value(string value, Type type, Dictionary<string, GameObject> objects)
		{
			if (type.IsArray)
			{
				var items = value.Split('|');
				var a = System.Array.CreateInstance(type.GetElementType(), items.Length);
				for (int i = 0; i < items.Length; i++) a.SetValue(Value(items[i], type.GetElementType(), objects), i);
				return a;
			}
			if (value.StartsWith("@"))
			{
				var parts = value.Substring(1).Split('#');
				var go = objects[parts[0]];
				return type == typeof(GameObject) ? go : (object)go.GetComponents(type)[parts.Length > 1 ? int.Parse(parts[1]) : 0];
			}
			if (value.StartsWith("res:")) return Resources.Load(value.Substring(4), type);
			if (type.IsEnum) return Enum.Parse(type, value);
			if (type == typeof(Vector3)) return Vector(value);
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			if (path.StartsWith("Prefabs/")) return Load(path, typeof(GameObject));
			if (path.StartsWith("skin/")) return Load(path, typeof(GUISkin));
			if (path.StartsWith("Music/")) return Load(path, typeof(AudioClip));
			if (path.StartsWith("Materials/")) return Load(path, typeof(Material));
			return Load(path, typeof(Texture2D));
		}
		public static Object Load(string path, Type systemTypeInstance) { return Assets.Load(path, systemTypeInstance); }
		public static void UnloadUnusedAssets() { }
	}

	public class AssetBundle : Object
	{
		internal List<GameObject> objects;
		public Object mainAsset { get { return objects[0]; } }
		public Object Load(string name)
		{
			var go = objects.Find(o => o.name == name);
			return go != null ? go : (Object)new Texture2D(Texture.PlaceholderSize, Texture.PlaceholderSize) { name = name };
		}
		public void Unload(bool unloadAllLoadedObjects) { }
	}

	// Opens an asset bundle stand-in, stubs/Assets/Bundles/<file name of the url>.txt, at once.
	public class WWW : IDisposable
	{
		public string url;
		public AssetBundle assetBundle;
		public string error;
		public bool isDone { get { return true; } }
		public WWW(string url)
		{
			this.url = url;
			var name = url.Substring(url.LastIndexOfAny(new[] { '/', '\\', '!' }) + 1);
			var file = Path.Combine(Assets.Dir, "Bundles", name + ".txt");
			if (File.Exists(file)) assetBundle = new AssetBundle { name = name, objects = Assets.Build(file, false) };
			else error = "couldn't open " + url;
		}
		public void Dispose() { }
	}
}
