/*
 * Task intervals whose values are minutes. Week is Day * 7, which is 10080.
 */
namespace LanroNor.Common.Enumerators
{
    public enum ScheduledTaskType
    {
        Minute = 1,
        FiveMinute = 5,
        QuarterHour = 15,
        HalfHour = 30,
        Hour = 60,
        Day = 1440,
        Week = Day * 7
    }
}
