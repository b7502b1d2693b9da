// Part of the Unity stand-in: Application.CaptureScreenshot (Unity 5 name), which writes a blank PNG of the screen size.
namespace UnityEngine
{
    public static partial class Application
    {
        /// <summary>
        /// Writes the screen, superSize times its resolution, to filename under the working
        /// directory. Nothing is drawn, so the image is black.
        /// </summary>
        public static void CaptureScreenshot(string filename, int superSize)
        {
            int scale = superSize > 1 ? superSize : 1;
            PngWriter.WriteBlank(filename, Screen.width * scale, Screen.height * scale);
        }
    }
}
