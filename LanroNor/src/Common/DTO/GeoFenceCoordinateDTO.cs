/*
 * One latitude and longitude point of a geofence, linked back to its fence by GeoFenceId.
 */
namespace LanroNor.Common.DTO
{
    public class GeoFenceCoordinateDTO : BaseEntityDTO
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public int GeoFenceId { get; set; }

        public GeoFenceDTO GeoFence { get; set; }
    }
}
