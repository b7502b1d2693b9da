using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Implementation.Ads;

namespace Pelsara.Galaga.UI.Screens
{
    /// <summary>
    /// Offers more coins for watching a video, when a video can be shown.
    /// </summary>
    public class MoreCoinsExtraOption : ExtraOption
    {
        private ServiceReference<IRewardedVideoAdProvider> rewardedVideoAdProvider;

        public override bool CanBeDisplayed
        {
            get { return rewardedVideoAdProvider.Reference.CanDisplayRewardedVideo(RewardedVideoAdPlacement.EndGameBonusRewardedVideo); }
        }

        protected override void OnClickOnButton()
        {
            base.OnClickOnButton();
            rewardedVideoAdProvider.Reference.ShowRewardedVideo(RewardedVideoAdPlacement.EndGameBonusRewardedVideo, null);
        }
    }
}
