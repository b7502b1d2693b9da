/*
 * Side of a border warning: Left 0 or Right 1.
 */
namespace Pelsara.Galaga.UI.InGame
{
    public enum BorderWarningPosition
    {
        Left = 0,
        Right = 1
    }
}
