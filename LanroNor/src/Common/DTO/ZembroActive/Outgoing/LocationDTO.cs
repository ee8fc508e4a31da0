/*
 * Location block used by the status and geofence messages. All four values, including the
 * timestamp, are carried as strings and sent unchanged.
 */
using Newtonsoft.Json;

namespace LanroNor.Common.DTO.ZembroActive.Outgoing
{
    public class LocationDTO
    {
        [JsonProperty("accuracy")]
        public string Accuracy { get; set; }
        [JsonProperty("latitude")]
        public string Latitude { get; set; }
        [JsonProperty("longitude")]
        public string Longitude { get; set; }
        [JsonProperty("timestamp")]
        public string Timestamp { get; set; }
    }
}
