// Stands in for UnityEngine.Input: one touch as mouse button 0, fed by Player before each frame.
namespace UnityEngine
{
    public static class Input
    {
        static bool s_Held, s_Down, s_Up;

        // Origin bottom-left, in screen pixels.
        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButton(int button) { return button == 0 && s_Held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_Down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_Up; }

        public static void BeginFrame(Vector3 position, bool held)
        {
            s_Down = held && !s_Held;
            s_Up = !held && s_Held;
            s_Held = held;
            mousePosition = position;
        }
    }
}
