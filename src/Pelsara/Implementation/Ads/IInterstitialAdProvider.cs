/*
 * Interstitial ad contract: it checks whether an ad can show or is showing, shows one, and resets
 * the ad show time.
 */
namespace Pelsara.Implementation.Ads
{
    public interface IInterstitialAdProvider
    {
        bool IsShowingInterstitial { get; }

        void ShowInterstitial();

        bool CanShowInterstitial();

        void ResetAdShowTime();
    }
}
