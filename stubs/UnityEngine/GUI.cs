// Stands in for UnityEngine.GUI (immediate-mode GUI): nothing is drawn, each call of an OnGUI pass is recorded
// as a GUICall with its screen rect; buttons and text fields answer the touch fed through Input.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUICall
    {
        public string Kind;  // "label", "box", "texture", "button", "field"
        public Rect Rect;    // screen rect after matrix, groups and scroll offset, clipped by the groups
        public string Text;  // label/button/field text or the texture's name
    }

    public static class GUI
    {
        // A group or scroll view: where its content's (0,0) lies and what it clips to, in GUI coordinates.
        struct Clip { public float X, Y; public Rect Area; }

        static readonly Stack<Clip> s_Clips = new Stack<Clip>();
        static List<GUICall> s_Pass = new List<GUICall>();
        static int s_FieldCount;
        static int s_Focus = -1;
        static bool s_FieldHit;
        static string s_Typed;

        public static GUISkin skin { get; set; }
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static IReadOnlyList<GUICall> Calls { get; private set; } = new List<GUICall>();

        public static void BeginFrame()
        {
            s_Pass = new List<GUICall>();
            s_Clips.Clear();
            matrix = Matrix4x4.identity;
            s_FieldCount = 0;
            s_FieldHit = false;
        }

        public static void EndFrame()
        {
            // A tap that lands on no field takes the focus away, as in Unity.
            if (Input.GetMouseButtonUp(0) && !s_FieldHit)
                s_Focus = -1;
            s_Typed = null;
            Calls = s_Pass;
        }

        // Text typed into the focused field; it comes out of that field's TextField in the next pass.
        public static void TypeText(string text) { s_Typed = text; }

        public static void Label(Rect position, string text) { Record("label", position, text); }
        public static void Box(Rect position, string text) { Record("box", position, text); }

        public static void DrawTexture(Rect position, Texture image)
        {
            if (image == null)
                return;
            Record("texture", position, image.name);
        }

        public static bool Button(Rect position, string text)
        {
            Rect? r = Record("button", position, text);
            return r != null && Tapped(r.Value);
        }

        public static string TextField(Rect position, string text)
        {
            int id = s_FieldCount++;
            Rect? r = ToScreen(position);
            if (r != null && Tapped(r.Value))
            {
                s_Focus = id;
                s_FieldHit = true;
            }
            if (id == s_Focus && s_Typed != null)
            {
                text = s_Typed;
                s_Typed = null;
            }
            if (r != null)
                s_Pass.Add(new GUICall { Kind = "field", Rect = r.Value, Text = text });
            return text;
        }

        public static void BeginGroup(Rect position) { Push(position, position.x, position.y); }
        public static void EndGroup() { s_Clips.Pop(); }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            Push(position, position.x - scrollPosition.x - viewRect.x, position.y - scrollPosition.y - viewRect.y);
            return scrollPosition;
        }

        public static void EndScrollView() { s_Clips.Pop(); }

        static void Push(Rect area, float x, float y)
        {
            float ox = 0, oy = 0;
            if (s_Clips.Count > 0)
            {
                Clip parent = s_Clips.Peek();
                ox = parent.X;
                oy = parent.Y;
                area = Intersect(new Rect(area.x + ox, area.y + oy, area.width, area.height), parent.Area);
            }
            s_Clips.Push(new Clip { X = x + ox, Y = y + oy, Area = area });
        }

        static Rect Intersect(Rect a, Rect b)
        {
            float x0 = Mathf.Max(a.x, b.x), y0 = Mathf.Max(a.y, b.y);
            float x1 = Mathf.Max(x0, Mathf.Min(a.x + a.width, b.x + b.width));
            float y1 = Mathf.Max(y0, Mathf.Min(a.y + a.height, b.y + b.height));
            return new Rect(x0, y0, x1 - x0, y1 - y0);
        }

        // The rect on screen after the enclosing groups and GUI.matrix; null when the groups clip it away.
        static Rect? ToScreen(Rect r)
        {
            if (s_Clips.Count > 0)
            {
                Clip c = s_Clips.Peek();
                r = Intersect(new Rect(r.x + c.X, r.y + c.Y, r.width, r.height), c.Area);
                if (r.width <= 0 || r.height <= 0)
                    return null;
            }
            Vector3 a = matrix.MultiplyPoint(new Vector3(r.x, r.y, 0));
            Vector3 b = matrix.MultiplyPoint(new Vector3(r.x + r.width, r.y + r.height, 0));
            return new Rect(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Abs(b.x - a.x), Mathf.Abs(b.y - a.y));
        }

        static Rect? Record(string kind, Rect position, string text)
        {
            Rect? r = ToScreen(position);
            if (r != null)
                s_Pass.Add(new GUICall { Kind = kind, Rect = r.Value, Text = text });
            return r;
        }

        static bool Tapped(Rect screenRect)
        {
            Vector3 m = Input.mousePosition;
            return Input.GetMouseButtonUp(0) && screenRect.Contains(new Vector2(m.x, Screen.height - m.y));
        }
    }
}
