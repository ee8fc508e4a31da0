/*
 * Enumerates the values kept per device. Each member carries an ActiveSetting attribute that
 * records the value's CLR type and, for most members, the snake_case key it goes by on the device.
 * Members take positional values from 0, so GeoupdateTimeoutAlarmRelaxed is 0 and
 * NoCommunicationHours is 22. Inserting a member anywhere but the end shifts every later value.
 */
using LanroNor.Common.Attributes;

namespace LanroNor.Enumerators
{
    public enum ActiveSettings
    {
        /// <summary>
        /// The first 18 members pair a DeviceKey with a Type. The timeouts differ in type: double
        /// for the alarm and alarm_relaxed ones, int for the idle, heartbeat and not_wear ones. So
        /// the declared Type, not the wording of the key, decides how a value is typed.
        /// </summary>
        [ActiveSetting(DeviceKey = "geoupdate_timeout_alarm_relaxed", Type = typeof(double))]
        GeoupdateTimeoutAlarmRelaxed,
        [ActiveSetting(DeviceKey = "geoupload_timeout_idle", Type = typeof(int))]
        GeouploadTimeoutIdle,
        [ActiveSetting(DeviceKey = "auto_update_firmware", Type = typeof(bool))]
        AutoUpdateFirmware,
        [ActiveSetting(DeviceKey = "not_wear_notification_timeout", Type = typeof(int))]
        NotWearNotificationTimeout,
        [ActiveSetting(DeviceKey = "timezone", Type = typeof(int))]
        Timezone,
        [ActiveSetting(DeviceKey = "geofence_sound_enabled", Type = typeof(bool))]
        GeofenceSoundEnabled,
        [ActiveSetting(DeviceKey = "geoupload_timeout_alarm_relaxed", Type = typeof(double))]
        GeouploadTimeoutAlarmRelaxed,
        [ActiveSetting(DeviceKey = "geoupdate_timeout_idle", Type = typeof(int))]
        GeoupdateTimeoutIdle,
        [ActiveSetting(DeviceKey = "geoupload_timeout_alarm", Type = typeof(double))]
        GeouploadTimeoutAlarm,
        [ActiveSetting(DeviceKey = "cancel_enabled_alarm_geofence", Type = typeof(bool))]
        CancelEnabledAlarmGeofence,
        [ActiveSetting(DeviceKey = "cancel_enabled_alarm_normal", Type = typeof(bool))]
        CancelEnabledAlarmNormal,
        [ActiveSetting(DeviceKey = "geoupdate_timeout_alarm", Type = typeof(double))]
        GeoupdateTimeoutAlarm,
        [ActiveSetting(DeviceKey = "not_wear_alarm_timeout", Type = typeof(int))]
        NotWearAlarmTimeout,
        [ActiveSetting(DeviceKey = "hangup_enabled", Type = typeof(bool))]
        HangupEnabled,
        [ActiveSetting(DeviceKey = "manual_alarm_enabled", Type = typeof(bool))]
        ManualAlarmEnabled,
        [ActiveSetting(DeviceKey = "target_firmware_version", Type = typeof(string))]
        TargetFirmwareVersion,
        [ActiveSetting(DeviceKey = "heartbeat_timeout", Type = typeof(int))]
        HeartbeatTimeout,
        [ActiveSetting(DeviceKey = "auto_update_timezone", Type = typeof(bool))]
        AutoUpdateTimezone,
        /// <summary>
        /// The remaining five members, OwnerId through NoCommunicationHours, set only Type, so they
        /// have no device key to match against.
        /// </summary>
        [ActiveSetting(Type = typeof(int))]
        OwnerId,
        [ActiveSetting(Type = typeof(int))]
        CurrentAlarmId,
        [ActiveSetting(Type = typeof(int))]
        GeoFence1,
        [ActiveSetting(Type = typeof(int))]
        GeoFencePeriod,
        /// <summary>
        /// This member is 22 here, while GeoSKeeperSettings has a member of the same name at 78, so
        /// the two cannot be converted into each other by number.
        /// </summary>
        [ActiveSetting(Type = typeof(int))]
        NoCommunicationHours
    }
}
