// Stand-in for UnityEngine's Transform, Renderer, Material, Shader, textures, sound, Camera, colliders and
// Terrain: transforms with parenting that keeps world values, an orthographic camera, blank textures that
// encode to a real PNG, and sounds whose Play is printed. No rendering.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	/// <summary>
	/// Transforms derive world values by walking the parent chain with Matrix4x4 and Quaternion,
	/// and the camera maps points through its transform at Screen.height / (2 * orthographicSize)
	/// pixels a unit.
	/// </summary>
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android }
	public enum TextureFormat { Alpha8 = 1, ARGB4444, RGB24, RGBA32, ARGB32 }
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform m_parent;
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				var m = Matrix4x4.TRS(localPosition, localRotation, localScale);
				return m_parent == null ? m : m_parent.localToWorldMatrix * m;
			}
		}
		public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.localToWorldMatrix.MultiplyPoint3x4(localPosition); }
			set { localPosition = m_parent == null ? value : m_parent.worldToLocalMatrix.MultiplyPoint3x4(value); }
		}
		public Quaternion rotation
		{
			get { return m_parent == null ? localRotation : m_parent.rotation * localRotation; }
			set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}
		public Vector3 lossyScale
		{
			get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Transform parent
		{
			get { return m_parent; }
			set
			{
				var pos = position; var rot = rotation; var scale = lossyScale;
				Detach();
				if (value == null) Player.roots.Add(gameObject);
				else AttachLocal(value);
				position = pos; rotation = rot;
				var ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
		}
		static float Div(float a, float b) { return b == 0 ? a : a / b; }

		void Detach()
		{
			if (m_parent != null) m_parent.children.Remove(this);
			else Player.roots.Remove(gameObject);
			m_parent = null;
		}
		internal void AttachLocal(Transform p)
		{
			Detach();
			m_parent = p;
			p.children.Add(this);
		}

		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (var part in path.Split('/'))
			{
				t = t.children.Find(c => !c.destroyed && c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader of that name; Unity returns null for a shader it cannot
		/// find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		public Shader shader = Shader.Find("Diffuse");
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset = Vector2.zero;
		public Material() { }
		public Material(Material source)
		{
			name = source.name; mainTexture = source.mainTexture; color = source.color; shader = source.shader;
			mainTextureScale = source.mainTextureScale; mainTextureOffset = source.mainTextureOffset;
		}
		/// <summary>
		/// Both setters ignore propertyName and change the main texture, unlike Unity, which
		/// changes the named texture property.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { mainTextureScale = scale; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		// One material each sub-mesh; material is the first.
		public Material[] materials = { new Material() };
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
		internal void CopyFrom(Renderer r) { enabled = r.enabled; materials = Array.ConvertAll(r.materials, m => new Material(m)); }
	}

	// A collider of a primitive's shape: Plane 10 x 10 in local XZ, Cube 1 x 1 x 1, Quad 1 x 1 in local XY.
	public class Collider : Component
	{
		public PrimitiveType shape = PrimitiveType.Plane;
	}

	public class Terrain : Component
	{
		/// <summary>
		/// Empty here; Unity links neighbouring terrains so their edges match.
		/// </summary>
		public void SetNeighbors(Terrain left, Terrain top, Terrain right, Terrain bottom) { }
	}

	public class GUISkin : Object { }

	public class Texture : Object
	{
		public const int PlaceholderSize = 64;
		public int width = PlaceholderSize, height = PlaceholderSize;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGB24, false) { }
		/// <summary>
		/// format and mipmap are ignored, unlike Unity, which builds the texture in that format.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
		/// <summary>
		/// Empty here, so the pixels stay blank; Unity copies that screen rect into the texture.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
		public void Apply() { }

		// A real PNG of the texture's (blank, black) RGB pixels.
		public byte[] EncodeToPNG()
		{
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var header = new MemoryStream();
			WriteInt(header, width); WriteInt(header, height);
			header.Write(new byte[] { 8, 2, 0, 0, 0 }, 0, 5);
			Chunk(png, "IHDR", header.ToArray());
			var data = new MemoryStream();
			using (var z = new ZLibStream(data, CompressionLevel.Optimal, true))
			{
				var row = new byte[1 + width * 3];
				for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
			}
			Chunk(png, "IDAT", data.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void WriteInt(Stream s, int v) { s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4); }
		static void Chunk(Stream s, string type, byte[] body)
		{
			WriteInt(s, body.Length);
			var all = new byte[4 + body.Length];
			for (int i = 0; i < 4; i++) all[i] = (byte)type[i];
			body.CopyTo(all, 4);
			s.Write(all, 0, all.Length);
			uint crc = 0xffffffff;
			foreach (var b in all)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
			}
			WriteInt(s, (int)~crc);
		}
	}

	public class AudioClip : Object
	{
		public const float PlaceholderLength = 1f;
		public float length = PlaceholderLength;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		bool playing;
		float startTime;
		public bool isPlaying { get { return playing && clip != null && (loop || Time.time - startTime < clip.length); } }
		public void Play()
		{
			playing = true;
			startTime = Time.time;
			Player.Print("sound " + (clip == null ? "(none)" : clip.name) + (loop ? " (loop)" : ""));
		}
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 10;
		public bool orthographic = true;

		public static Camera main
		{
			get
			{
				var go = GameObject.FindWithTag("MainCamera");
				return go == null ? null : go.camera;
			}
		}
		public static Camera mainCamera { get { return main; } }

		float PixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

		/// <summary>
		/// Both mappings are orthographic whatever orthographic holds, unlike Unity, which projects
		/// in perspective when it is false.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(Screen.width / 2f + local.x * PixelsPerUnit, Screen.height / 2f + local.y * PixelsPerUnit, local.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			var local = new Vector3((position.x - Screen.width / 2f) / PixelsPerUnit, (position.y - Screen.height / 2f) / PixelsPerUnit, position.z);
			return transform.position + transform.rotation * local;
		}
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.forward);
		}
	}
}
