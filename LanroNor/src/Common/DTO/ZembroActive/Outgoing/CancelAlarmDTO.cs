/*
 * A message with no body fields that carries only an {alarmId} cancel endpoint template, using the
 * attribute's default Get request type.
 */
using Newtonsoft.Json;
using LanroNor.Common.DTO.ZembroActive.Incomming;

namespace LanroNor.Common.DTO.ZembroActive.Outgoing
{
    [Elicit.Common.Portable.Model.EndPointUrl(Url = "v1/alarms/{alarmId}/cancel")]
    public class CancelAlarmDTO : Elicit.Common.Portable.Model.IOutgoingMessage<CancelAlarmDTO>
    {
    }
}
