/*
 * Latitude and longitude pair stored as doubles.
 */
namespace RendaVan.Domain
{
    public class GeoCoordinate
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}
