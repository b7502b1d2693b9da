using Pelsara.Framework.Localization.UI;

namespace Pelsara.Framework.Localization.Utils
{
    /// <summary>
    /// A localization key with the delegates that supply its parameters. The delegates are kept, not
    /// their values, so the text can be built with the values of the moment it is shown.
    /// </summary>
    public class LocalizationKey
    {
        private readonly string key;
        private readonly LocalizationParameterDelegate[] parameters;

        public LocalizationKey(string key, params LocalizationParameterDelegate[] parameters)
        {
            this.key = key;
            this.parameters = parameters;
        }
    }
}
