/*
 * Names two profile tabs: Details is 0 and Map is 1 by declaration order.
 */
namespace RendaVan.Common.Enumerators
{
    public enum ProfileTabs
    {
        Details,
        Map
    }
}
