/*
 * Event kinds reported by Active devices. The ActiveEventDefinition attribute marks which events
 * count as errands.
 */
namespace LanroNor.Enumerators
{
    using LanroNor.Common.Attributes;

    public enum ActiveEventType
    {
        /// <summary>
        /// Only values 2 to 8 are errands: geofence exit and enter, manual alarm, battery low and
        /// ok, and power on and off. Unknown, HeartBeat, GeoUpdate, ConfirmAlarm, CancelAlarm and
        /// HealthCheck are not.
        /// </summary>
        [ActiveEventDefinition(IsErrand = false)]
        Unknown = 0,

        [ActiveEventDefinition(IsErrand = false)]
        HeartBeat = 1,

        [ActiveEventDefinition(IsErrand = true)]
        GeoFenceExit = 2,

        [ActiveEventDefinition(IsErrand = true)]
        GeoFenceEnter = 3,

        [ActiveEventDefinition(IsErrand = true)]
        ManualAlarm = 4,

        [ActiveEventDefinition(IsErrand = true)]
        BatteryLevelLow = 5,

        [ActiveEventDefinition(IsErrand = true)]
        BatteryLevelOk = 6,

        [ActiveEventDefinition(IsErrand = true)]
        PowerOn = 7,

        [ActiveEventDefinition(IsErrand = true)]
        PowerOff = 8,

        [ActiveEventDefinition(IsErrand = false)]
        GeoUpdate = 9,

        [ActiveEventDefinition(IsErrand = false)]
        ConfirmAlarm = 10,

        [ActiveEventDefinition(IsErrand = false)]
        CancelAlarm = 11,

        [ActiveEventDefinition(IsErrand = false)]
        HealthCheck = 12
    }
}
