/*
 * Reply bundling a department's alarm recipients, department schedules, one selected recipient and
 * a list of recipient schedules; every member is null until it is assigned.
 */
using System.Collections.Generic;
using LanroNor.Common.DTO;
using LanroNor.Common.Exodus.DTO;

namespace LanroNor.Common.Exodus.Messages.Queries.Schedulers
{
    public class GetAlarmRecipientScheduleSettingsResponse : Response
    {
        public List<UserDTO> AlarmRecipients { get; set; }
        public List<DepartmentScheduleDTO> DepartmentSchedules { get; set; }
        public UserDTO SelectedAlarmRecipient { get; set; }
        public List<AlarmRecipientScheduleDTO> AlarmRecipientSchedules { get; set; }
    }
}
