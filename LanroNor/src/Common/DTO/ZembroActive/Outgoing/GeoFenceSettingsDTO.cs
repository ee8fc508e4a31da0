/*
 * Settings for a single geofence, sent to the {personId} geofence endpoint. Every field is
 * nullable, so a caller can leave any of them unset. The location reuses LocationDTO, whose values
 * are all strings.
 */
using Newtonsoft.Json;
using LanroNor.Common.DTO.ZembroActive.Incomming;

namespace LanroNor.Common.DTO.ZembroActive.Outgoing
{ 
    [Elicit.Common.Portable.Model.EndPointUrl(Url = "v1/people/{personId}/geofence")]
    public class GeoFenceSettingsDTO : Elicit.Common.Portable.Model.IOutgoingMessage<GeoFenceSettingsDTO>
    {
        [JsonProperty("id")]
        public int? Id { get; set; }
        [JsonProperty("enabled")]
        public bool? Enabled { get; set; }
        [JsonProperty("period")]
        public int? Period { get; set; }
        [JsonProperty("soundEnabled")]
        public bool? SoundEnabled { get; set; }
        [JsonProperty("location")]
        public LocationDTO Location { get; set; }
    }
}
