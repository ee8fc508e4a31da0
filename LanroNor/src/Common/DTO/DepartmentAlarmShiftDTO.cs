/*
 * Describes one department alarm shift: start and end, weekday, carrier count, recipients as
 * id-name pairs, whether it is temporary, and an optional schedule id.
 */
using LanroNor.Common.Enumerators;
using System;
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    public class DepartmentAlarmShiftDTO
    {
        public int? DepartmentScheduleId { get; set; }

        public int CarriersCount { get; set; }
        public List<IdNameDto> AlarmRecipients { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public WeekDay WeekDay { get; set; }
        public bool IsTemporary { get; set; }
    }
}
