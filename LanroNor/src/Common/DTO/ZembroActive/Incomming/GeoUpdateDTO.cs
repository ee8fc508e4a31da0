/*
 * Payload that MessageDTO.ParseMessage builds for GeoUpdate events. AlarmId is nullable, so a
 * missing or null alarmId leaves it null.
 */
namespace LanroNor.Common.DTO.ZembroActive.Incomming
{
    public class GeoUpdateDTO : EventMessageDTO
    {
        public int? AlarmId { get; set; }
        public string AlarmType { get; set; }
        public int BraceletId { get; set; }
        public string BraceletNumber { get; set; }
        public GeolocationDTO Geolocation { get; set; }
        public BeaconDTO[] Beacons { get; set; }
    }
}
