/*
 * Device fields shared by the settings and status messages. Every value is nullable, so Newtonsoft
 * writes null for unset ones unless the serializer is told to ignore nulls.
 */
using System;
using Newtonsoft.Json;
using LanroNor.Common.DTO.ZembroActive.Incomming;

namespace LanroNor.Common.DTO.ZembroActive.Outgoing
{
    public class DeviceDTO
    {
        [JsonProperty("braceletId")]
        public int? BraceletId { get; set; }
        [JsonProperty("braceletNumber")]
        public String BraceletNumber { get; set; }
        [JsonProperty("imsi")]
        public String Imsi { get; set; }
        [JsonProperty("soundLevel")]
        public int? SoundLevel { get; set; }
        [JsonProperty("status")]
        public String Status { get; set; }
    }
}
