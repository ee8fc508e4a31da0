/*
 * Immutable command to add an alarm event DTO to an alarm. The device and updating user ids are
 * optional, and the reply is an OkResponse.
 */
using LanroNor.Common.DTO;

namespace LanroNor.Common.Exodus.Messages.Commands.Alarms
{
    public class AddAlarmEventRequest : Request<OkResponse>
    {
        public AlarmEventDTO AlarmEventDto { get; }
        public int AlarmId { get; }
        public int? DeviceId { get; }
        public int? UpdatedById { get; }

        public AddAlarmEventRequest(AlarmEventDTO alarmEventDto, int alarmId, int? deviceId, int? updatedById)
        {
            AlarmEventDto = alarmEventDto;
            AlarmId = alarmId;
            DeviceId = deviceId;
            UpdatedById = updatedById;
        }
    }
}
