using System.Collections.Generic;

namespace Pelsara.Framework.Localization
{
    /// <summary>
    /// The strings of one language, by key, as an ILanguageDataFactory loads them.
    /// </summary>
    public class LanguageData
    {
        private readonly Dictionary<string, string> strings;

        public LanguageData(Dictionary<string, string> strings)
        {
            this.strings = strings;
        }

        /// <summary>
        /// The string for the key, or null when this language has none.
        /// </summary>
        public string GetString(string key)
        {
            string value;
            return strings.TryGetValue(key, out value) ? value : null;
        }
    }
}
