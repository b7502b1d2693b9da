namespace Pelsara.Galaga.Gameplay.Boss
{
    /// <summary>
    /// One attack a boss's attack generator can run.
    /// </summary>
    public class Attack
    {
    }
}
