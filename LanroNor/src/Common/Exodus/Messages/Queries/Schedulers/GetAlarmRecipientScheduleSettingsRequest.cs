/*
 * Query for the schedule settings of one department; the alarm recipient id is optional, so null
 * leaves the recipient unspecified.
 */
namespace LanroNor.Common.Exodus.Messages.Queries.Schedulers
{
    public class GetAlarmRecipientScheduleSettingsRequest : Request<GetAlarmRecipientScheduleSettingsResponse>
    {
        public int DepartmentId { get; }
        public int? AlarmRecipientId { get; }

        public GetAlarmRecipientScheduleSettingsRequest(int departmentId, int? alarmRecipientId)
        {
            DepartmentId = departmentId;
            AlarmRecipientId = alarmRecipientId;
        }
    }
}
