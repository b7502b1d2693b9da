using System;
using Pelsara.Framework.Core.ServiceLocator;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Framework.Localization.UI
{
    /// <summary>
    /// Shows the localized string of its key in the Text beside it, formatted with the parameters
    /// handler's values when one is set. The text is rebuilt when the handler is set, on enable, and
    /// when the language changes.
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class TextLocalization : MonoBehaviour
    {
        [SerializeField] private string key;

        private Func<string[]> parametersHandler;
        private ServiceReference<ILocalizationService> localizationService;

        private void OnEnable()
        {
            localizationService.Reference.OnLanguageChangeEvent += OnLanguageChange;
            Refresh();
        }

        private void OnDisable()
        {
            if (localizationService.CachedReference != null)
            {
                localizationService.CachedReference.OnLanguageChangeEvent -= OnLanguageChange;
            }
        }

        public void SetParametersHandler(Func<string[]> handler)
        {
            parametersHandler = handler;
            Refresh();
        }

        private void OnLanguageChange(ILocalizationService service)
        {
            Refresh();
        }

        private void Refresh()
        {
            string text = localizationService.Reference.GetString(key);
            if (parametersHandler != null)
            {
                text = string.Format(text, (object[])parametersHandler());
            }
            GetComponent<Text>().text = text;
        }
    }
}
