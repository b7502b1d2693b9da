// Part of the Unity stand-in: PlayerPrefs, kept in PlayerPrefs.json under Application.persistentDataPath (read on first use, written on each change).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.json";

        private static Dictionary<string, int> values;

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        /// <summary>
        /// The saved value, or defaultValue when the key was never set.
        /// </summary>
        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }

        /// <summary>
        /// Forgets the values read, so the next use reads the file again.
        /// </summary>
        internal static void ResetCache()
        {
            values = null;
        }

        private static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, int>();
                }
                return values;
            }
        }

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, FileName); }
        }
    }
}
