/*
 * Links one user to one alarm with the type of event.
 */
using LanroNor.Common.Enumerators;

namespace LanroNor.Common.DTO
{
    public class UserAlarmDTO
    {
        public int UserId { get; set; }

        public int AlarmId { get; set; }

        public AlarmEventType Type { get; set; }
    }
}
