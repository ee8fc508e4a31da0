/*
 * Schedule entry listing the users who receive alarms, optionally tied to a carrier and to a
 * department schedule.
 */
using LanroNor.Common.Enumerators;
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    public class AlarmRecipientScheduleDTO : BaseScheduleDTO
    {
        public int? CarrierId { get; set; }

        public int? DepartmentScheduleId { get; set; }

        public string CarrierName { get; set; }

        public List<UserDTO> AlarmRecipients { get; set; } = new List<UserDTO>();
    }
}
