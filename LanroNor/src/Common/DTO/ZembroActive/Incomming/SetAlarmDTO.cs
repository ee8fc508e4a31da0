/*
 * Payload that MessageDTO.ParseMessage builds for SetAlarm events: bracelet identity, owner,
 * contact connections and a geolocation, plus the inherited Imsi.
 */
namespace LanroNor.Common.DTO.ZembroActive.Incomming
{
    public class SetAlarmDTO : EventMessageDTO
    {
        public int AlarmId { get; set; }
        public string AlarmType { get; set; }
        public int BraceletId { get; set; }
        public string BraceletNumber { get; set; }
        public OwnerDTO Owner { get; set; }
        public ConnectionDTO[] Connections { get; set; }
        public GeolocationDTO Geolocation { get; set; }
    }
}
