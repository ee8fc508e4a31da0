/*
 * Records a device position at a date: the GeoCoordinate, how it was located, and the message it
 * came from. UpdatedTime is kept as text, separate from the DateTime Date.
 */
using Elicit.Common.Portable.Model;
using LanroNor.Geo;
using System;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "api/alarms/positions")]
    public class DevicePositionDTO
    {
        public int Id { get; set; }
        public DateTime Date { get; set; }
        public Guid MessageId { get; set; }
        public int DeviceId { get; set; }
        public DeviceDTO Device { get; set; }
        public GeoCoordinate Position { get; set; }
        public string UpdatedTime { get; set; }
        public GeoLocationType LocationType { get; set; }
    }
}
