/*
 * Geofence record for its endpoint: a shape described by coordinate points and a radius, the
 * owning department, and the carrier schedules attached to it.
 */
using Elicit.Common.Portable.Model;
using LanroNor.Common.Enumerators;
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "/api/geofence", UrlPaged = "api/geofence/paged")]
    public class GeoFenceDTO : BaseEntityDTO
    {
        public List<GeoFenceCoordinateDTO> Coordinates { get; set; } = new List<GeoFenceCoordinateDTO>();

        public int Radius { get; set; }

        public List<GeoFenceScheduleDTO> Schedules { get; set; } = new List<GeoFenceScheduleDTO>();

        public GeoFenceShape Shape { get; set; }

        public int? DepartmentId { get; set; }

        public DepartmentDTO Department { get; set; }

        public string DepartmentName { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Name followed by the department in parentheses with no space between, for example
        /// Office(Sales); a null part becomes empty.
        /// </summary>
        public string DisplayWithDepartment { get { return this.Name + "(" + this.DepartmentName + ")"; } }
    }
}
