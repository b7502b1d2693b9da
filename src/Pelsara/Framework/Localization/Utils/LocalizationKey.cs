using System;
using Pelsara.Framework.Localization.UI;

namespace Pelsara.Framework.Localization.Utils
{
    /// <summary>
    /// A localization key with the delegates that supply its parameters. The delegates are kept, not
    /// their values, so each GetString formats with the values of that moment.
    /// </summary>
    public class LocalizationKey
    {
        private readonly LocalizationParameterDelegate[] parameters;

        public LocalizationKey(string key, params LocalizationParameterDelegate[] parameters)
        {
            Key = key;
            this.parameters = parameters;
        }

        public string Key { get; private set; }

        public string GetString(ILocalizationService localizationService)
        {
            return string.Format(localizationService.GetString(Key), Array.ConvertAll(parameters, parameter => parameter()));
        }
    }
}
