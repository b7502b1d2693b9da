/*
 * Tutorial identifiers numbered 1 to 3, with no member at 0.
 */
namespace Pelsara.Galaga.Tutorials
{
    public enum TutorialType
    {
        OldWarpSectorTutorial = 1,
        WarpSectorTutorial = 2,
        CreditsTutorial = 3
    }
}
