/*
 * A message with no body fields whose endpoint template takes both {imsi} and {level}, with the
 * attribute's default Get request type.
 */
using Newtonsoft.Json;
using LanroNor.Common.DTO.ZembroActive.Incomming;

namespace LanroNor.Common.DTO.ZembroActive.Outgoing
{
    [Elicit.Common.Portable.Model.EndPointUrl(Url = "v1/devices/{imsi}/sound/{level}")]
    public class SoundLevelDTO : Elicit.Common.Portable.Model.IOutgoingMessage<SoundLevelDTO>
    {
    }
}
