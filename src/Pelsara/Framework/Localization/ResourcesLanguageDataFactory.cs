using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Pelsara.Framework.Localization
{
    /// <summary>
    /// Loads a language's strings from the text asset Localization/&lt;language&gt; under Resources: one JSON
    /// object of key and string. Keys are matched without regard to case.
    /// </summary>
    public class ResourcesLanguageDataFactory : ILanguageDataFactory
    {
        public const string FOLDER = "Localization/";

        public LanguageData LoadLanguageData(string language)
        {
            TextAsset asset = Resources.Load<TextAsset>(FOLDER + language);
            if (asset == null)
            {
                Debug.LogWarning("Localization: no strings for " + language);
                return new LanguageData(new Dictionary<string, string>());
            }
            return LoadLanguageData(asset);
        }

        public LanguageData LoadLanguageData(TextAsset asset)
        {
            var strings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            using (JsonDocument document = JsonDocument.Parse(asset.text))
            {
                foreach (JsonProperty property in document.RootElement.EnumerateObject())
                {
                    strings[property.Name] = property.Value.GetString();
                }
            }
            return new LanguageData(strings);
        }
    }
}
