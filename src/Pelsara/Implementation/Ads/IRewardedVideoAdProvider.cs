/*
 * Rewarded video ads per placement: an availability check, a show call that takes an onRewarded
 * Action, and an unavailable warning.
 */
using System;

namespace Pelsara.Implementation.Ads
{
    public interface IRewardedVideoAdProvider
    {
        void ShowUnavailableWarning();

        bool CanDisplayRewardedVideo(RewardedVideoAdPlacement targetPlacement);

        void ShowRewardedVideo(RewardedVideoAdPlacement targetPlacement, Action onRewarded);
    }
}
