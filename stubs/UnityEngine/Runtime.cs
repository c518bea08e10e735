// Stand-in for PlayerPrefs, Physics and the Boo / UnityScript runtime that the compiled UnityScript calls
// (RuntimeServices, ICallable, UnityScript.Lang.Array, Extensions, UnityBuiltins).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace UnityEngine
{
	// Ints, floats and strings kept in persistentDataPath/PlayerPrefs.txt, written on every change.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null && loadedFrom == FilePath) return values;
				values = new Dictionary<string, object>();
				loadedFrom = FilePath;
				if (File.Exists(FilePath))
					foreach (var line in File.ReadAllLines(FilePath))
					{
						var p = line.Split(new[] { '\t' }, 3);
						if (p.Length < 3) continue;
						values[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(p[2]) : p[0] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)Uri.UnescapeDataString(p[2]);
					}
				return values;
			}
		}
		static void Set(string key, object value)
		{
			Values[key] = value;
			Directory.CreateDirectory(Application.persistentDataPath);
			var lines = new List<string>();
			foreach (var pair in values)
			{
				var kind = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				var text = pair.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : pair.Value is int ? pair.Value.ToString() : Uri.EscapeDataString((string)pair.Value);
				lines.Add(kind + "\t" + Uri.EscapeDataString(pair.Key) + "\t" + text);
			}
			File.WriteAllLines(FilePath, lines);
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		// The nearest active collider that the ray meets within distance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float best = distance;
			foreach (var go in Player.AllObjects())
			{
				var col = (Collider)go.GetComponent(typeof(Collider));
				if (col == null || !go.activeInHierarchy) continue;
				var toLocal = go.transform.worldToLocalMatrix;
				var o = toLocal.MultiplyPoint3x4(ray.origin);
				var d = toLocal.MultiplyVector(ray.direction);
				float? t = Hit(col.shape, o, d);
				if (t == null) continue;
				var world = go.transform.localToWorldMatrix.MultiplyPoint3x4(o + d * t.Value);
				float dist = (world - ray.origin).magnitude;
				if (dist > best) continue;
				best = dist;
				hitInfo = new RaycastHit { point = world, distance = dist, collider = col };
			}
			return hitInfo.collider != null;
		}

		// Where the local ray o + t d (t >= 0) meets the shape: Plane 10 x 10 in XZ, Quad 1 x 1 in XY, Cube 1 x 1 x 1.
		static float? Hit(PrimitiveType shape, Vector3 o, Vector3 d)
		{
			if (shape == PrimitiveType.Plane || shape == PrimitiveType.Quad)
			{
				bool plane = shape == PrimitiveType.Plane;
				float od = plane ? o.y : o.z, dd = plane ? d.y : d.z, half = plane ? 5 : 0.5f;
				if (Mathf.Abs(dd) < 1e-6f) return null;
				float t = -od / dd;
				var p = o + d * t;
				// Both plane and quad are hit from either side here, while Unity's mesh colliders
				// are by default not hit from behind.
				return t >= 0 && Mathf.Abs(p.x) <= half && Mathf.Abs(plane ? p.z : p.y) <= half ? t : (float?)null;
			}
			// Every shape other than Plane and Quad, a sphere or capsule too, is met here as the 1
			// x 1 x 1 cube, where Unity would use the collider's own shape.
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z;
				if (Mathf.Abs(di) < 1e-6f) { if (Mathf.Abs(oi) > 0.5f) return null; continue; }
				float t1 = (-0.5f - oi) / di, t2 = (0.5f - oi) / di;
				tmin = Mathf.Max(tmin, Mathf.Min(t1, t2));
				tmax = Mathf.Min(tmax, Mathf.Max(t1, t2));
			}
			if (tmax < Mathf.Max(tmin, 0)) return null;
			// A ray that starts inside the cube hits it at distance 0 here, while Unity's Raycast
			// does not detect a collider its ray starts inside.
			return Mathf.Max(tmin, 0);
		}
	}
}

namespace Boo.Lang
{
	public interface ICallable
	{
		object Call(object[] args);
	}
}

namespace Boo.Lang.Runtime
{
	// Boo's dynamic operators as the compiled UnityScript uses them.
	public static class RuntimeServices
	{
		public static int UnboxInt32(object value)
		{
			return value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}
		public static string op_Addition(string lhs, object rhs) { return lhs + (rhs == null ? "" : Convert.ToString(rhs, CultureInfo.InvariantCulture)); }
		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == rhs) return true;
			if (lhs == null || rhs == null) return false;
			if (IsNumber(lhs) && IsNumber(rhs)) return Convert.ToDouble(lhs, CultureInfo.InvariantCulture) == Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
			return lhs.Equals(rhs);
		}
		static bool IsNumber(object o) { return o is int || o is float || o is double || o is long || o is short || o is byte || o is uint || o is decimal; }
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (toType.IsEnum) return Enum.ToObject(toType, value);
			return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
		}
	}
}

namespace UnityScript.Lang
{
	// UnityScript's growable Array: new Array(n) has n empty slots; a write past the end grows it.
	public class Array : ArrayList
	{
		public Array() { }
		public Array(int length) { for (int i = 0; i < length; i++) Add(null); }
		public Array(params object[] items) : base(items) { }
		public int length { get { return Count; } set { while (Count < value) Add(null); if (Count > value) RemoveRange(value, Count - value); } }
		public override object this[int index]
		{
			get { return base[index]; }
			set { while (Count <= index) Add(null); base[index] = value; }
		}
		public void clear() { Clear(); }
		public void sort(Comparison<object> comparison)
		{
			var items = ToArray();
			System.Array.Sort(items, comparison);
			for (int i = 0; i < items.Length; i++) base[i] = items[i];
		}
	}

	public static class Extensions
	{
		public static int get_length(System.Array a) { return a.Length; }
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value) { return int.Parse(value, CultureInfo.CurrentCulture); }
		public static int parseInt(float value) { return (int)value; }
		public static float parseFloat(string value) { return float.Parse(value, CultureInfo.CurrentCulture); }
	}
}
