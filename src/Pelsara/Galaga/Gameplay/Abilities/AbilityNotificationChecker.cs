namespace Pelsara.Galaga.Gameplay.Abilities
{
    /// <summary>
    /// Counts the finished upgrades the player has not seen yet.
    /// </summary>
    public class AbilityNotificationChecker
    {
        public int GetAbilityNotificationCount()
        {
            // TODO AbilityNotificationChecker.GetAbilityNotificationCount: count finished, unseen upgrades.
            throw new System.NotImplementedException();
        }
    }
}
