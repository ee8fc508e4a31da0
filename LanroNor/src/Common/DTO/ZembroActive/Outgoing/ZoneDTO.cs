/*
 * Zone payload serialized with Json.NET under lower-camel-case names, giving a center point, an
 * optional id and radius, start and end times as strings, a name and beacon identifiers.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace LanroNor.Common.DTO.ZembroActive.Outgoing
{
    public class ZoneDTO
    {
        [JsonProperty("id")]
        public int? Id { get; set; }
        
        [JsonProperty("latitude")]
        public double Latitude { get; set; }

        [JsonProperty("longitude")]
        public double Longitude { get; set; }

        /// <summary>
        /// A null Id or Radius is written as JSON null unless the serializer settings drop nulls.
        /// </summary>
        [JsonProperty("radius")]
        public int? Radius { get; set; }

        [JsonProperty("startTime")]
        public string StartTime { get; set; }

        [JsonProperty("endTime")]
        public string EndTime { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("beacons")]
        public List<string> Beacons { get; set; } = new List<string>();
    }
}
