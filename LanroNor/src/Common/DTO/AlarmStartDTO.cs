/*
 * Extends an alarm with a trace reason type and a free-text other reason.
 */
using LanroNor.Common.Enumerators;

namespace LanroNor.Common.DTO
{
    public class AlarmStartDTO : AlarmDTO
    {
        public TraceReasonType ReasonType { get; set; }

        public string OtherReason { get; set; }
    }
}
