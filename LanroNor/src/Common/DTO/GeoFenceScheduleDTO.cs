/*
 * Schedule linking one carrier to one geofence, with names for display and a list of alarm type
 * settings.
 */
using LanroNor.Common.Enumerators;
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    public class GeoFenceScheduleDTO : BaseScheduleDTO
    {
        public int CarrierId { get; set; }

        public int GeoFenceId { get; set; }

        public string GeoFenceName { get; set; }

        public string CarrierName { get; set; }

        public List<AlarmTypeSettingDTO> AlarmTypeSettings { get; set; }
    }
}
