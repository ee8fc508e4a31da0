/*
 * Days of the week as bit flags, so one value can hold any set of days. Each day has a short and a
 * full label and maps to its DayOfWeek.
 */
using LanroNor.Common.Attributes;
using System;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Common.Enumerators
{
    /// <summary>
    /// With Flags, ToString lists combined members. For example, Monday | Friday is 17 and prints
    /// as "Monday, Friday".
    /// </summary>
    [Flags]
    public enum WeekDay
    {
        /// <summary>
        /// None is the empty set. HasFlag(None) is true for every value, so test for an empty set
        /// by comparing with None.
        /// </summary>
        None = 0,

        [Display(ResourceType = typeof(Resources.Common), Name = nameof(Resources.Common.MondayAbbr), Description = nameof(Resources.Common.Monday))]
        [DayOfWeekIndex(Day = DayOfWeek.Monday)]
        Monday = 1,
        [Display(ResourceType = typeof(Resources.Common), Name = nameof(Resources.Common.TuesdayAbbr), Description = nameof(Resources.Common.Tuesday))]
        [DayOfWeekIndex(Day = DayOfWeek.Tuesday)]
        Tuesday = 2,
        [Display(ResourceType = typeof(Resources.Common), Name = nameof(Resources.Common.WednesdayAbbr), Description = nameof(Resources.Common.Wednesday))]
        [DayOfWeekIndex(Day = DayOfWeek.Wednesday)]
        Wednesday = 4,
        [Display(ResourceType = typeof(Resources.Common), Name = nameof(Resources.Common.ThursdayAbbr), Description = nameof(Resources.Common.Thursday))]
        [DayOfWeekIndex(Day = DayOfWeek.Thursday)]
        Thursday = 8,
        [Display(ResourceType = typeof(Resources.Common), Name = nameof(Resources.Common.FridayAbbr), Description = nameof(Resources.Common.Friday))]
        [DayOfWeekIndex(Day = DayOfWeek.Friday)]
        Friday = 16,
        [Display(ResourceType = typeof(Resources.Common), Name = nameof(Resources.Common.SaturdayAbbr), Description = nameof(Resources.Common.Saturday))]
        [DayOfWeekIndex(Day = DayOfWeek.Saturday)]
        Saturday = 32,
        /// <summary>
        /// DayOfWeek.Sunday is 0 but this enum gives Sunday the last bit, so conversion goes
        /// through DayOfWeekIndex rather than shifting by the DayOfWeek number.
        /// </summary>
        [Display(ResourceType = typeof(Resources.Common), Name = nameof(Resources.Common.SundayAbbr), Description = nameof(Resources.Common.Sunday))]
        [DayOfWeekIndex(Day = DayOfWeek.Sunday)]
        Sunday = 64,

        /// <summary>
        /// ORs all seven bits to 127, and ToString prints it as All.
        /// </summary>
        All = Monday | Tuesday | Wednesday | Thursday | Friday | Saturday | Sunday
    }
}
