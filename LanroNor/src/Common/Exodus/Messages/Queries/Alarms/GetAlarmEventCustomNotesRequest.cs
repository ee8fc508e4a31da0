/*
 * Query for the custom notes attached to one alarm, named by its id.
 */
namespace LanroNor.Common.Exodus.Messages.Queries.Alarms
{
    public class GetAlarmEventCustomNotesRequest : Request<GetAlarmEventCustomNotesResponse>
    {
        public int AlarmId { get; }

        public GetAlarmEventCustomNotesRequest(int alarmId)
        {
            AlarmId = alarmId;
        }
    }
}
