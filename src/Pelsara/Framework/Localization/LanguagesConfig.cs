using UnityEngine;

namespace Pelsara.Framework.Localization
{
    /// <summary>
    /// The languages the game ships, and the one used when the device language is not among them.
    /// </summary>
    public class LanguagesConfig : ScriptableObject
    {
        [SerializeField] private string[] languages;
        [SerializeField] private string defaultLanguage;

        public string[] Languages { get { return languages; } }

        public string DefaultLanguage { get { return defaultLanguage; } }
    }
}
