// Stand-in for the Unity player loop: the one small API that the host and the tests drive. It loads levels,
// runs frames (Start, Update, coroutines, LateUpdate, OnGUI, deferred destroys, level loads), takes the mouse,
// and records the output lines (level loads, Debug.Log, sounds, plugin calls) and what is visible.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> pendingDestroys = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int pendingLevel = -1;
		static AsyncOperation pendingOperation;
		static Vector3 mouse;
		static bool mouseHeld;

		public static readonly List<string> Log = new List<string>();
		public static Action<string> Output;
		public static int LoadedLevel { get; private set; } = -1;

		public static void Print(string line)
		{
			Log.Add(line);
			if (Output != null) Output(line);
		}

		// Builds level n from stubs/Assets/Levels/n.txt at once, destroying every root object first.
		public static void LoadLevel(int level)
		{
			foreach (var root in roots.ToArray()) DestroyNow(root);
			roots.Clear();
			coroutines.Clear();
			LoadedLevel = level;
			var file = Path.Combine(Assets.Dir, "Levels", level + ".txt");
			if (!File.Exists(file))
			{
				Debug.LogError("level " + level + " is missing (" + file + ")");
				return;
			}
			Print("level " + level + " loaded");
			var built = Assets.Build(file, true);
			foreach (var go in built) if (go.transform.parent == null) AwakeTree(go);
		}
		internal static void RequestLevel(int level, AsyncOperation op) { pendingLevel = level; pendingOperation = op; }

		// The mouse for the coming frames, in screen pixels with the origin at the bottom left.
		public static void SetMouse(Vector3 position, bool held) { mouse = position; mouseHeld = held; }

		public static void Frame()
		{
			Input.BeginFrame(mouse, mouseHeld);
			var behaviours = Behaviours();
			foreach (var b in behaviours)
				if (!b.started && Live(b)) { b.started = true; Call(b, "Start"); }
			// FixedUpdate runs exactly once per frame, just before Update, in this stub, unlike
			// Unity, which runs it on a fixed timestep, so a frame can get none or several calls.
			foreach (var b in behaviours) if (Live(b)) { Call(b, "FixedUpdate"); Call(b, "Update"); }
			StepCoroutines();
			// As Unity: a behaviour made during Update starts before the frame's LateUpdate and OnGUI.
			foreach (var b in Behaviours())
				if (!b.started && Live(b)) { b.started = true; Call(b, "Start"); }
			foreach (var b in behaviours) if (Live(b)) Call(b, "LateUpdate");
			GUI.BeginFrame();
			foreach (var b in Behaviours()) if (Live(b) && b.started) Call(b, "OnGUI");
			GUI.EndFrame();
			foreach (var o in pendingDestroys.ToArray()) DestroyNow(o);
			pendingDestroys.Clear();
			Time.time += Time.deltaTime;
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadLevel(level);
				pendingOperation.isDone = true;
			}
		}
		public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }
		public static void Wait(float seconds) { Frames(Mathf.Max(1, (int)Math.Round(seconds / Time.deltaTime))); }

		// Sends a message (OnApplicationPause, OnApplicationQuit) to every behaviour, as the phone does.
		public static void Broadcast(string methodName, object value)
		{
			foreach (var b in Behaviours())
			{
				var m = FindMethod(b.GetType(), methodName);
				if (m != null) Call(b, m, value);
			}
		}

		public static IEnumerable<GameObject> AllObjects()
		{
			var list = new List<GameObject>();
			foreach (var r in roots.ToArray()) Collect(r.transform, list);
			return list;
		}
		static void Collect(Transform t, List<GameObject> list)
		{
			if (t.destroyed) return;
			list.Add(t.gameObject);
			foreach (var c in t.children.ToArray()) Collect(c, list);
		}

		// Every active object with an enabled renderer and a texture: its path, texture and screen rect (top-left origin).
		public static List<string> Visible()
		{
			var lines = new List<string>();
			var cam = Camera.main;
			foreach (var go in AllObjects())
			{
				var r = go.renderer;
				if (!go.activeInHierarchy || r == null || !r.enabled || r.material.mainTexture == null) continue;
				var rect = ScreenRect(go, cam);
				lines.Add(PathOf(go) + " " + r.material.mainTexture.name + (rect == null ? "" : " " + rect));
			}
			return lines;
		}
		static string ScreenRect(GameObject go, Camera cam)
		{
			if (cam == null) return null;
			var col = (Collider)go.GetComponent(typeof(Collider));
			var m = go.transform.localToWorldMatrix;
			var corners = col != null && col.shape == PrimitiveType.Quad
				? new[] { new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, 0.5f, 0) }
				: new[] { new Vector3(-5, 0, -5), new Vector3(5, 0, 5) };
			var a = cam.WorldToScreenPoint(m.MultiplyPoint3x4(corners[0]));
			var b = cam.WorldToScreenPoint(m.MultiplyPoint3x4(corners[1]));
			float x = Mathf.Min(a.x, b.x), y = Screen.height - Mathf.Max(a.y, b.y);
			return string.Format("({0:0},{1:0} {2:0}x{3:0})", x, y, Mathf.Abs(a.x - b.x), Mathf.Abs(a.y - b.y));
		}
		public static string PathOf(GameObject go)
		{
			var path = go.name;
			for (var t = go.transform.parent; t != null; t = t.parent) path = t.gameObject.name + "/" + path;
			return "/" + path;
		}

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (var go in AllObjects())
				foreach (var c in go.components) if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}
		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void AwakeTree(GameObject go)
		{
			if (!go.activeSelf || go.destroyed) return;
			foreach (var c in go.components.ToArray()) Awake(c);
			foreach (var child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
		}
		internal static void Awake(Component c)
		{
			if (c is MonoBehaviour mb && !mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (var c in go.components) c.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				roots.Remove(go);
			}
			else if (o is Transform t) { DestroyNow(t.gameObject); return; }
			else if (o is Component c) c.gameObject.components.Remove(c);
			o.destroyed = true;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var found)) return found;
			MethodInfo m = null;
			for (var t = type; t != null && m == null; t = t.BaseType)
				foreach (var candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (candidate.Name == name && candidate.GetParameters().Length <= 1) { m = candidate; break; }
			methods[(type, name)] = m;
			return m;
		}
		static void Call(MonoBehaviour b, string name)
		{
			var m = FindMethod(b.GetType(), name);
			if (m != null) Call(b, m, null);
		}
		internal static void Call(Component target, MethodInfo m, object value)
		{
			object result;
			try
			{
				var ps = m.GetParameters();
				result = m.Invoke(target, ps.Length == 0 ? null : new[] { Convert(value, ps[0].ParameterType) });
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
				return;
			}
			if (result is IEnumerator routine && target is MonoBehaviour mb) StartCoroutine(mb, routine);
		}
		static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			if (type.IsEnum) return Enum.ToObject(type, value);
			return System.Convert.ChangeType(value, type);
		}
		// An exception in the game's code is logged and the frame goes on, as in Unity.
		static void Report(Exception e)
		{
			var trace = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			Debug.LogError(e.GetType().Name + ": " + e.Message + " " + trace);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { routine = routine, owner = owner };
			coroutines.Add(c);
			Step(c);
			return c;
		}
		static void StepCoroutines()
		{
			foreach (var c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				if (Waiting(c)) continue;
				Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}
		static bool Waiting(Coroutine c)
		{
			switch (c.waitFor)
			{
				case WaitForSeconds _: return Time.time < c.resumeAt;
				case AsyncOperation op: return !op.isDone;
				case WWW www: return !www.isDone;
				case Coroutine inner: return !inner.done;
				default: return false;
			}
		}
		static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e)
			{
				c.done = true;
				Report(e);
				return;
			}
			c.waitFor = c.routine.Current;
			if (c.waitFor is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
		}
	}

	public static class Time
	{
		/// <summary>
		/// This stub fixes deltaTime at one thirtieth of a second, unlike Unity, where it is the
		/// measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 30f; } }
		public static float time { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Player.Print(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Player.Print("error: " + message); }
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		/// <summary>
		/// This stub always reports Android, unlike Unity, where this is the platform the player
		/// actually runs on.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		/// <summary>
		/// This stub uses a fixed relative path, unlike Unity, where the platform chooses a
		/// per-application directory.
		/// </summary>
		public static string persistentDataPath = "save";
		public static string dataPath { get { return Assets.Dir; } }
		/// <summary>
		/// This stub always returns true, unlike Unity, where it is false in the editor outside
		/// play mode.
		/// </summary>
		public static bool isPlaying { get { return true; } }
		public static int loadedLevel { get { return Player.LoadedLevel; } }
		/// <summary>
		/// The whole level is built in one step at the end of the current Frame, and only then is
		/// isDone set. Unity instead loads the level in the background over several frames.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(int index)
		{
			var op = new AsyncOperation();
			Player.RequestLevel(index, op);
			return op;
		}
		public static void LoadLevel(int index) { LoadLevelAsync(index); }
	}
}
