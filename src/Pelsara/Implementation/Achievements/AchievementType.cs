/*
 * Achievement categories numbered from 0.
 */
namespace Pelsara.Implementation.Achievements
{
    public enum AchievementType
    {
        KillEnemy = 0,
        PickUpPickup,
        ReachStage,
        BeatFriends,
        RescueFriends
    }
}
