// Part of the Unity stand-in: Application (Unity 5 names). It runs on a desktop player and cannot vouch that the build is genuine.
using System.IO;

namespace UnityEngine
{
    public static partial class Application
    {
        /// <summary>
        /// The folder PlayerData in the working directory, created on demand.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Path.Combine(Directory.GetCurrentDirectory(), "PlayerData");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string bundleIdentifier
        {
            get { return "com.example.standin"; }
        }

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        /// <summary>
        /// Always false: nothing here can check the build's signature.
        /// </summary>
        public static bool genuine
        {
            get { return false; }
        }
    }
}
