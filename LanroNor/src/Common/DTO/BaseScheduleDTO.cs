/*
 * Abstract base for dated, weekday-limited schedules.
 */
using LanroNor.Common.Enumerators;
using LanroNor.Common.Extensions;
using System;

namespace LanroNor.Common.DTO
{
    public abstract class BaseScheduleDTO : BaseEntityDTO
    {
        public WeekDay DaysOfWeek { get; set; }
        public DateTime EndDate { get; set; }
        public bool IsHistory { get; set; }
        public bool IsInactive { get; set; }
        public DateTime StartDate { get; set; }

        /// <summary>
        /// True only when time falls in the StartDate to EndDate span and its weekday is among
        /// DaysOfWeek; the history and inactive flags play no part here.
        /// </summary>
        public bool IsValidForTime(DateTime time) => time.InTimeSpan(StartDate, EndDate) &&
                                                     DaysOfWeek.ContainsDay(time.ToWeekDay());

    }
}
