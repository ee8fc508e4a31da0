/*
 * Geofence crossing result, Exit or Enter, with NoAlarm as the zero default.
 */
namespace LanroNor.Common.Enumerators
{
    public enum GeoFenceAlarmType
    {
        NoAlarm = 0,
        Exit = 1,
        Enter = 2
    }
}
