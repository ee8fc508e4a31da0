/*
 * Attribute that attaches a System.DayOfWeek value to its target.
 */
using System;

namespace LanroNor.Common.Attributes
{
    public class DayOfWeekIndex : Attribute
    {
        public DayOfWeek Day { get; set; }
    }
}
