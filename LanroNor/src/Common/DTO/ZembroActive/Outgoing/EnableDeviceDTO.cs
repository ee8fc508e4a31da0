/*
 * A message with no body fields that carries only the {imsi} enable endpoint template, with the
 * default Get request type.
 */
using Newtonsoft.Json;
using LanroNor.Common.DTO.ZembroActive.Incomming;

namespace LanroNor.Common.DTO.ZembroActive.Outgoing
{
    [Elicit.Common.Portable.Model.EndPointUrl(Url = "v1/devices/{imsi}/enable")]
    public class EnableDeviceDTO : Elicit.Common.Portable.Model.IOutgoingMessage<EnableDeviceDTO>
    {
    }
}
