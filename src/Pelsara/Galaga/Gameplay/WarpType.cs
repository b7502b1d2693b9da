/*
 * Warp modes: none, using warp capsules, or watching a video ad.
 */
namespace Pelsara.Galaga.Gameplay
{
    public enum WarpType
    {
        None = 0,
        UseWarpCapsules = 1,
        WatchVideoAd = 2
    }
}
