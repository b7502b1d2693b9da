// Stand-in for the rewarded-video ad network: no ad is ever available, so only the unavailable warning shows.
using System;
using Pelsara.Galaga.UI.Screens;

namespace Pelsara.Implementation.Ads
{
    public class RewardedVideoAdProvider : IRewardedVideoAdProvider
    {
        private const string NO_VIDEO_TITLE_KEY = "OverlayPopupTitleNoVideo";

        public void ShowUnavailableWarning()
        {
            OverlayPopupScreen.ShowWithButton(NO_VIDEO_TITLE_KEY, OverlayPopupScreen.Hide);
        }

        public bool CanDisplayRewardedVideo(RewardedVideoAdPlacement targetPlacement)
        {
            return false;
        }

        public void ShowRewardedVideo(RewardedVideoAdPlacement targetPlacement, Action onRewarded)
        {
            ShowUnavailableWarning();
        }
    }
}
