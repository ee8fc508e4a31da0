/*
 * Message holding one geofence DTO in a public field rather than a property.
 */
namespace RendaVan.Common.Messages
{
    using LanroNor.Common.DTO;

    public class GeoFenceMessage
    {
        public GeoFenceDTO GeoFence;
    }
}
