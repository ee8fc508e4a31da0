/*
 * Device message for the {imsi} settings endpoint. It inherits the DeviceDTO fields and adds an
 * open settings map, which is serialized as a JSON object with the dictionary keys as names.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using LanroNor.Common.DTO.ZembroActive.Incomming;

namespace LanroNor.Common.DTO.ZembroActive.Outgoing
{
    [Elicit.Common.Portable.Model.EndPointUrl(Url = "v1/devices/{imsi}/settings")]
    public class DeviceSettingsDTO : DeviceDTO, Elicit.Common.Portable.Model.IOutgoingMessage<DeviceSettingsDTO>
    {
        [JsonProperty("settings")]
        public Dictionary<string, object> Settings { get; set; }
    }
}
