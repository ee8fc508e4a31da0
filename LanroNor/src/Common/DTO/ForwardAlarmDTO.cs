/*
 * Names an alarm, the user handling it, and the user ids to forward it to.
 */
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    public class ForwardAlarmDTO
    {
        public int AlarmId { get; set; }

        public int HandlingUserId { get; set; }

        public List<int> ForwardUserIds { get; set; }
    }
}
