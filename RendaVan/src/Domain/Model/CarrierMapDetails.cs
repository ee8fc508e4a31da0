/*
 * Empty class with no members.
 */
namespace RendaVan.Domain.Model
{
    public class CarrierMapDetails
    {
    }
}
