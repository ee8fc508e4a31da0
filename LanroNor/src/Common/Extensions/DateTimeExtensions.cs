using LanroNor.Common.Attributes;
using LanroNor.Common.Enumerators;
using System;
using System.Linq;
using System.Reflection;

namespace LanroNor.Common.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Compares the time of day only, both ends included; when end is before start the span
        /// runs over midnight, so 22:00 to 06:00 holds 23:30 and 05:00.
        /// </summary>
        public static bool InTimeSpan(this DateTime time, DateTime start, DateTime end)
        {
            var t = time.TimeOfDay;
            return start.TimeOfDay <= end.TimeOfDay
                ? t >= start.TimeOfDay && t <= end.TimeOfDay
                : t >= start.TimeOfDay || t <= end.TimeOfDay;
        }

        /// <summary>
        /// The WeekDay flag whose DayOfWeekIndex attribute names the day of the given date.
        /// </summary>
        public static WeekDay ToWeekDay(this DateTime time)
        {
            return typeof(WeekDay).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.GetCustomAttribute<DayOfWeekIndex>()?.Day == time.DayOfWeek)
                .Select(f => (WeekDay)f.GetValue(null))
                .First();
        }

        /// <summary>
        /// True when every bit of day is set in days; None is in no day set.
        /// </summary>
        public static bool ContainsDay(this WeekDay days, WeekDay day)
        {
            return day != WeekDay.None && (days & day) == day;
        }
    }
}
