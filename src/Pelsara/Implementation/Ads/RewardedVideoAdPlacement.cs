/*
 * Rewarded video placements numbered 0 to 5, with DefaultRewardedVideo at 0.
 */
namespace Pelsara.Implementation.Ads
{
	public enum RewardedVideoAdPlacement
	{
        DefaultRewardedVideo = 0, //Extra Lives
        ContinueRewardedVideo = 1,
        UpgradeRewardedVideo = 2,
        EndGameBonusRewardedVideo = 3,
        WarpRewardedVideo = 4,
        DoubleDailyRewardVideo = 5
	}
}
