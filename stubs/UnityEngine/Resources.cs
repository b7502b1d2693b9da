// Part of the Unity stand-in: Resources, which loads text assets from the Resources folder beside the program.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>
        /// The file Resources/&lt;path&gt;.&lt;any extension&gt; under the program's folder as a TextAsset
        /// named after the file; null when there is none.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string fullPath = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string folder = Path.GetDirectoryName(fullPath);
            string fileName = Path.GetFileName(fullPath);
            if (!Directory.Exists(folder))
            {
                return null;
            }
            string[] files = Directory.GetFiles(folder, fileName + ".*");
            if (files.Length == 0)
            {
                return null;
            }
            Array.Sort(files, StringComparer.Ordinal);
            var asset = new TextAsset(File.ReadAllText(files[0]));
            asset.name = fileName;
            return (T)(Object)asset;
        }
    }
}
