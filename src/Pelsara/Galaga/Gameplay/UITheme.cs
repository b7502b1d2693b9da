/*
 * UI themes: Default 0 and Christmas 1.
 */
namespace Pelsara.Galaga.Gameplay
{
    public enum UITheme
    {
        Default = 0,
        Christmas = 1
    }
}
