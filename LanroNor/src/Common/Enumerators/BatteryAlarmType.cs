/*
 * Battery and power alarm states, with NoAlarm as the zero default.
 */
namespace LanroNor.Common.Enumerators
{
    public enum BatteryAlarmType
    {
        NoAlarm = 0,
        BatteryLow = 1,
        BatteryHigh = 2,
        PowerOff = 3,
        PowerOn = 4
    }
}
