using Pelsara.Framework.Localization.UI;

namespace Pelsara.Framework.Localization.Utils
{
    /// <summary>
    /// A localization key with the delegates that supply its parameters. Nothing here reads one back,
    /// so neither is kept.
    /// </summary>
    public class LocalizationKey
    {
        public LocalizationKey(string key, params LocalizationParameterDelegate[] parameters)
        {
        }
    }
}
