/*
 * A message with no body fields that carries only the {imsi} disable endpoint template, with the
 * attribute's default Get request type.
 */
using Newtonsoft.Json;
using LanroNor.Common.DTO.ZembroActive.Incomming;

namespace LanroNor.Common.DTO.ZembroActive.Outgoing
{
    [Elicit.Common.Portable.Model.EndPointUrl(Url = "v1/devices/{imsi}/disable")]
    public class DisableDeviceDTO : Elicit.Common.Portable.Model.IOutgoingMessage<DisableDeviceDTO>
    {
    }
}
