/*
 * Supplies an integer sort key through SortingValue.
 */
namespace Pelsara.Galaga.Utility
{
    public interface ISortable
    {
        int SortingValue();
    }
}
