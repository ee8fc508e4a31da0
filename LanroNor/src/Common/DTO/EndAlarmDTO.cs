using LanroNor.Common.Enumerators;

namespace LanroNor.Common.DTO
{
    /// <summary>
    /// Object to end an alarm.
    /// </summary>
    public class EndAlarmDTO
    {
        public int HandlingUserId { get; set; }

        public int AlarmId { get; set; }

        /// <summary>
        /// Records whether the wearer was back home when the alarm ended.
        /// </summary>
        public bool IsReturnedHome { get; set; }

        public AlarmEndedType Type { get; set; }
    }
}
