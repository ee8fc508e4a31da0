/*
 * A message with no body fields that carries only an {alarmId} confirm endpoint template; the
 * request type stays at the attribute's Get default.
 */
using Newtonsoft.Json;
using LanroNor.Common.DTO.ZembroActive.Incomming;

namespace LanroNor.Common.DTO.ZembroActive.Outgoing
{
    [Elicit.Common.Portable.Model.EndPointUrl(Url = "v1/alarms/{alarmId}/confirm")]
    public class ConfirmAlarmDTO : Elicit.Common.Portable.Model.IOutgoingMessage<ConfirmAlarmDTO>
    {
    }
}
