/*
 * Gameplay visual themes Default, Pacman, Christmas, Skykid and Katamari, valued 0 to 4.
 */
namespace Pelsara.Galaga.Gameplay
{
    public enum GameTheme
    {
        Default,
        Pacman,
        Christmas,
        Skykid,
        Katamari
    }
}
