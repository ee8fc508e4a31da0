/*
 * Settings for all of a person's geofences at the {personId} geofences endpoint: nullable global
 * options plus a zone list. Any option left null is still written as null unless the serializer
 * ignores nulls.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using LanroNor.Common.DTO.ZembroActive.Incomming;

namespace LanroNor.Common.DTO.ZembroActive.Outgoing
{
    [Elicit.Common.Portable.Model.EndPointUrl(Url = "v1/people/{personId}/geofences")]
    public class GeoFencesSettingsDTO : Elicit.Common.Portable.Model.IOutgoingMessage<GeoFencesSettingsDTO>
    {
        [JsonProperty("enabled")]
        public bool? Enabled { get; set; }
        [JsonProperty("forceFixedOnly")]
        public bool? ForceFixedOnly { get; set; }
        [JsonProperty("minimumAccuracy")]
        public int? MinimumAccuracy { get; set; }
        [JsonProperty("minimumAccuracyOverride")]
        public int? MinimumAccuracyOverride { get; set; }
        [JsonProperty("minimumBreachCount")]
        public int? MinimumBreachCount { get; set; }
        [JsonProperty("period")]
        public int? Period { get; set; }
        [JsonProperty("soundEnabled")]
        public bool? SoundEnabled { get; set; }
        /// <summary>
        /// Starts as an empty list, so callers can Add zones without a null check. With none added,
        /// the list serializes as [] rather than null.
        /// </summary>
        [JsonProperty("zones")]
        public List<ZoneDTO> Zones { get; set; } = new List<ZoneDTO>();
    }
}
