/*
 * Localization contract: the current language is set and read as a string, and keys resolve to
 * text through GetString. It also exposes a CultureInfo, a LanguagesConfig and a change event
 * whose handlers receive an ILocalizationService.
 */
using System.Globalization;
using System;

namespace Pelsara.Framework.Localization
{
    public interface ILocalizationService
    {
        event Action<ILocalizationService> OnLanguageChangeEvent;

        void SetLanguage(string language);
        bool IsCurrentLanguageValid();

        string GetLanguage();

        string GetString(string key);

        System.Globalization.CultureInfo GetCultureInfo();
        LanguagesConfig Languages { get; }
    }
}
