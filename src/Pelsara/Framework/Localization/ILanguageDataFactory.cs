/*
 * Builds LanguageData either from a language string or from a Unity TextAsset.
 */
using UnityEngine;

namespace Pelsara.Framework.Localization
{
    public interface ILanguageDataFactory
    {
        LanguageData LoadLanguageData(string language);
        LanguageData LoadLanguageData(TextAsset asset);
    }
}
