/*
 * Plain model of a named geofence: an id, a shape enum, a list of coordinate DTOs and an integer
 * radius. Nothing here checks that the radius or the coordinate list fits the chosen shape.
 */
namespace RendaVan.Common.Model
{
    using LanroNor.Common.DTO;
    using LanroNor.Common.Enumerators;
    using System.Collections.Generic;

    public class GeoFence
    {
        public int Id { get; set; }

        public List<GeoFenceCoordinateDTO> Coordinates { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The property name is spelled Raduis, so any code or serializer that binds by name must
        /// use that spelling.
        /// </summary>
        public int Raduis { get; set; }

        public GeoFenceShape Shape { get; set; }
    }
}
