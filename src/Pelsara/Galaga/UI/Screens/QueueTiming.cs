/*
 * Queue timing values: Notifications 1 and ShipCreditsAlert 30.
 */
namespace Pelsara.Galaga.UI.Screens
{
    public enum QueueTiming
    {
        Notifications = 1,
        ShipCreditsAlert = 30,
    }
}
