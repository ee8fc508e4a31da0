/*
 * Names two search overlay tabs: Plan is 0 and Status is 1 by declaration order.
 */
namespace RendaVan.Common.Enumerators
{
    public enum SearchOverlayTabs
    {
        Plan,
        Status
    }
}
