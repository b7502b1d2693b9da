using UnityEngine;

namespace Pelsara.Framework.Utilities
{
    public static class PlayerPrefsUtility
    {
        /// <summary>
        /// A bool stored as the int 1 or 0; defaultValue when the key was never saved.
        /// </summary>
        public static bool GetBool(string key, bool defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
        }
    }
}
