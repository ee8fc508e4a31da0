/*
 * Message event kinds, each given a camelCase Name string by its attribute, such as setAlarm for
 * SetAlarm.
 */
namespace LanroNor.Enumerators
{
    using LanroNor.Common.Attributes;

    /// <summary>
    /// Numbers differ from ActiveEventType (HeartBeat is 4 here but 1 there), so the two enums
    /// cannot be converted by casting the value.
    /// </summary>
    public enum ActiveMessageEventType
    {
        [ActiveMessageEvent(Name = "setAlarm")]
        SetAlarm = 0,

        [ActiveMessageEvent(Name = "cancelAlarm")]
        CancelAlarm = 1,

        [ActiveMessageEvent(Name = "confirmAlarm")]
        ConfirmAlarm = 2,

        [ActiveMessageEvent(Name = "geoUpdate")]
        GeoUpdate = 3,

        [ActiveMessageEvent(Name = "heartBeat")]
        HeartBeat = 4,

        [ActiveMessageEvent(Name = "healthCheck")]
        HealthCheck = 5,
    }
}
