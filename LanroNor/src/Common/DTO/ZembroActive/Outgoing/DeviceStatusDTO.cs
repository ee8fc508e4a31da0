/*
 * Device message for the {imsi} endpoint. It adds battery level, last heartbeat, owner id and a
 * last-location block to the DeviceDTO fields. lastHeartbeat and the location values are plain
 * strings, not parsed dates or numbers.
 */
using Newtonsoft.Json;
using LanroNor.Common.DTO.ZembroActive.Incomming;

namespace LanroNor.Common.DTO.ZembroActive.Outgoing
{
    [Elicit.Common.Portable.Model.EndPointUrl(Url = "v1/devices/{imsi}")]
    public class DeviceStatusDTO : DeviceDTO, Elicit.Common.Portable.Model.IOutgoingMessage<DeviceStatusDTO>
    {
        [JsonProperty("batteryLevel")]
        public int? BatteryLevel { get; set; }
        [JsonProperty("lastHeartbeat")]
        public string LastHeartbeat { get; set; }
        [JsonProperty("lastLocation")]
        public LocationDTO LastLocation { get; set; }
        [JsonProperty("ownerId")]
        public int? OwnerId { get; set; }
    }
}
