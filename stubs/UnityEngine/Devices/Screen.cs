// Part of the Unity stand-in: Screen, a fixed-size portrait screen (1080x1920 unless set).
namespace UnityEngine
{
    public static class Screen
    {
        private static int screenWidth = 1080;
        private static int screenHeight = 1920;

        public static int width
        {
            get { return screenWidth; }
        }

        public static int height
        {
            get { return screenHeight; }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            screenWidth = width;
            screenHeight = height;
        }
    }
}
