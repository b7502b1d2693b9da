/*
 * Character categories in comma separated values: normal, separator and encapsulation.
 */
namespace Pelsara.Framework.Helpers.CommaSeperatedValues
{
    public enum CharType
    {
        Normal,
        Seperator,
        Encapsulation
    }
}
