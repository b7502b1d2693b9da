namespace Pelsara.Galaga.UI.Screens
{
    /// <summary>
    /// Offers more coins for watching a video.
    /// </summary>
    public class MoreCoinsExtraOption : ExtraOption
    {
    }
}
