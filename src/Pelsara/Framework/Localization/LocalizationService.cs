using System;
using System.Globalization;

namespace Pelsara.Framework.Localization
{
    /// <summary>
    /// Gives the strings of the current language. A key the current language lacks falls back to the
    /// default language, then to the key itself.
    /// </summary>
    public class LocalizationService : ILocalizationService
    {
        private readonly LanguagesConfig languages;
        private readonly ILanguageDataFactory languageDataFactory;

        private LanguageData currentLanguageData;
        private LanguageData defaultLanguageData;
        private string currentLanguage;

        public event Action<ILocalizationService> OnLanguageChangeEvent;

        public LocalizationService(LanguagesConfig languages, ILanguageDataFactory languageDataFactory)
        {
            this.languages = languages;
            this.languageDataFactory = languageDataFactory;
            defaultLanguageData = languageDataFactory.LoadLanguageData(languages.DefaultLanguage);
            currentLanguage = languages.DefaultLanguage;
            currentLanguageData = defaultLanguageData;
        }

        public LanguagesConfig Languages { get { return languages; } }

        /// <summary>
        /// A language the config does not list is refused and the current one is kept.
        /// </summary>
        public void SetLanguage(string language)
        {
            if (Array.IndexOf(languages.Languages, language) < 0)
            {
                UnityEngine.Debug.LogWarning("Localization: no language " + language);
                return;
            }
            currentLanguage = language;
            currentLanguageData = languageDataFactory.LoadLanguageData(language);
            DispatchLanguageChange();
        }

        public bool IsCurrentLanguageValid()
        {
            return currentLanguageData != null && Array.IndexOf(languages.Languages, currentLanguage) >= 0;
        }

        public string GetLanguage()
        {
            return currentLanguage;
        }

        public string GetString(string key)
        {
            string value = currentLanguageData != null ? currentLanguageData.GetString(key) : null;
            if (value == null && defaultLanguageData != null)
            {
                value = defaultLanguageData.GetString(key);
            }
            return value ?? key;
        }

        /// <summary>
        /// The culture whose English name is the language's, or the invariant culture.
        /// </summary>
        public CultureInfo GetCultureInfo()
        {
            foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
            {
                if (culture.EnglishName == currentLanguage)
                {
                    return culture;
                }
            }
            return CultureInfo.InvariantCulture;
        }

        private void DispatchLanguageChange()
        {
            if (OnLanguageChangeEvent != null)
                OnLanguageChangeEvent(this);
        }
    }
}
