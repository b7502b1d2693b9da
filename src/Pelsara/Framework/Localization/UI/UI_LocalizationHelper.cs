/*
 * Parameterless delegate that returns an object, declared in the localization UI namespace.
 */
namespace Pelsara.Framework.Localization.UI
{
    public delegate object LocalizationParameterDelegate();
}
