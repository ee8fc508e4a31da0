/*
 * Named area with address fields, a pause flag, a map center point and a list of coordinates.
 */
namespace RendaVan.Domain
{
    using System.Collections.Generic;

    public class SafetyArea
    {
        public string Name { get; set; }

        public string Subtitle { get; set; }

        public string Address { get; set; }

        public string ZipCode { get; set; }

        public string City { get; set; }

        public bool IsPaused { get; set; }

        public GeoCoordinate MapCenter { get; set; }

        /// <summary>
        /// Nothing here checks that the map center lies among or within these coordinates.
        /// </summary>
        public List<GeoCoordinate> Coordinates { get; set; }
    }
}
