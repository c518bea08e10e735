// Stands in for UnityEngine.Screen: the phone's screen size in pixels, set by the host.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; set; } = 960;
        public static int height { get; set; } = 640;
    }
}
