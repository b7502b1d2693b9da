/*
 * Reports whether more apps can be shown and shows them, with its own VoidDelegate for the
 * availability change event.
 */
namespace Pelsara.Implementation.Ads
{
    public delegate void VoidDelegate();

    public interface IMoreAppsProvider
    {
        event VoidDelegate OnMoreAppsAvailabilityChange;

        void ShowMoreApps();

        bool CanShowMoreApps();
    }
}
