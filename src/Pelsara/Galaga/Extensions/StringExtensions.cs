using System.Linq;

namespace Pelsara.Galaga.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// The string without any whitespace (spaces, tabs, line breaks), as spreadsheet cells may
        /// carry it.
        /// </summary>
        public static string Clean(this string value)
        {
            return new string(value.Where(character => !char.IsWhiteSpace(character)).ToArray());
        }
    }
}
