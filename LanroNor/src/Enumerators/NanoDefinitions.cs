/*
 * Fixed vocabularies for the Nano devices: incoming event types with a flag marking which ones are
 * errands, outgoing SMS command codes with localized labels, parameters for a status request, and
 * time units. Each member sets its integer value explicitly. Its protocol text, resource key and
 * errand flag sit in attributes on the member, so one enum value carries everything needed to
 * match or build a message. The Display attributes name a property on the Nano resource class,
 * which DataAnnotations resolves to localized text. The enums hold no state and need no call
 * order.
 */
#region

using System.ComponentModel.DataAnnotations;
using LanroNor.Common.Attributes;
using LanroNor.Common.Resources;

#endregion

namespace LanroNor.Enumerators
{
    /// <summary>
    ///     Defines BRAVANEX NanoT003 status update event types
    /// </summary>
    public enum ScaipEventType
    {
        /// <summary>
        /// Only Alarm is marked IsErrand = true here; Unknown, which is the default value 0, and
        /// HeartBeat are not errands.
        /// </summary>
        [ScaipEventDefinition(IsErrand = false)] Unknown = 0,

        [ScaipEventDefinition(IsErrand = false)] HeartBeat = 1,

        [ScaipEventDefinition(IsErrand = true)] Alarm = 2
    }

    /// <summary>
    ///     Defines BRAVANEX nano status update event types
    /// </summary>
    public enum NanoStatus
    {
        /// <summary>
        /// Unknown, the default 0, has the same Name and DisplayName as HeartBeat, so the text
        /// HEART and the label EventHeartbeat alone do not tell these two members apart.
        /// </summary>
        [NanoDefinition(Name = "HEART", DisplayName = "EventHeartbeat", IsErrand = false)]
        Unknown = 0,

        [NanoDefinition(Name = "HEART", DisplayName = "EventHeartbeat", IsErrand = false)]
        HeartBeat = 1,

        /// <summary>
        /// NOSIGNAL, GPSSTA, GSMSTA, WORKSTA and NOTWORKSTA report device or link state, and none
        /// of them is marked as an errand.
        /// </summary>
        [NanoDefinition(Name = "NOSIGNAL", DisplayName = "EventAlarmNoSignal", IsErrand = false)]
        NoSignal = 2,

        [NanoDefinition(Name = "GPSSTA", DisplayName = "EventAlarmGps", IsErrand = false)]
        GPS = 3,

        [NanoDefinition(Name = "GSMSTA", DisplayName = "EventAlarmGsm", IsErrand = false)]
        GSM = 4,

        [NanoDefinition(Name = "WORKSTA", DisplayName = "EventAlarmDeviceNormal", IsErrand = false)]
        DeviceNormal = 5,

        [NanoDefinition(Name = "NOTWORKSTA", DisplayName = "EventAlarmDeviceFault", IsErrand = false)]
        DeviceFault = 6,

        /// <summary>
        /// IsErrand is true only for SOSAlarm, OverSpeedAlarm, FallDownAlarm, BatteryLow, AreaExit
        /// and AreaEnter; MotionAlarm and MovementAlarm are false even though their names say
        /// alarm.
        /// </summary>
        [NanoDefinition(Name = "1CALL", DisplayName = "EventAlarmSos", IsErrand = true)]
        SOSAlarm = 7,

        [NanoDefinition(Name = "SPEED", DisplayName = "EventAlarmOverSpeed", IsErrand = true)]
        OverSpeedAlarm = 8,

        [NanoDefinition(Name = "FALLDOWN", DisplayName = "EventAlarmFall", IsErrand = true)]
        FallDownAlarm = 9,

        [NanoDefinition(Name = "LOWBAT", DisplayName = "EventAlarmLowBattery", IsErrand = true)]
        BatteryLow = 10,

        /// <summary>
        /// BatteryNormal is the counterpart of BatteryLow but is not an errand, and its Name text
        /// is POWERLOWBAT rather than a word of its own.
        /// </summary>
        [NanoDefinition(Name = "POWERLOWBAT", DisplayName = "EventAlarmNormalBattery", IsErrand = false)]
        BatteryNormal = 11,

        [NanoDefinition(Name = "WASH", DisplayName = "EventAlarmMotion", IsErrand = false)]
        MotionAlarm = 12,

        [NanoDefinition(Name = "MOVING", DisplayName = "EventAlarmMovement", IsErrand = false)]
        MovementAlarm = 13,

        [NanoDefinition(Name = "OUTAREA", DisplayName = "EventAlarmAreaExit", IsErrand = true)]
        AreaExit = 14,

        [NanoDefinition(Name = "INAREA", DisplayName = "EventAlarmAreaEnter", IsErrand = true)]
        AreaEnter = 15
    }

    /// <summary>
    ///     Defines BRAVANEX NanoT003 codes
    /// </summary>
    public enum NanoSMSCode
    {
        /// <summary>
        /// Code holds the command text and Display.Name a key into the Nano resources;
        /// IsGprsSetting is false on every member of this enum. The integers 0 to 46 are set
        /// explicitly, so inserting a member does not shift the values of the others.
        /// </summary>
        [NanoMessageCode(Code = "VERSION", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "GetIMEIAndVersion")]
        GetVersion = 0,

        /// <summary>
        /// The Display key does not always echo the member name: SetIPAndPort uses
        /// SendSettingsGprs, and EnableGPRSMode below uses SendSettingsApn.
        /// </summary>
        [NanoMessageCode(Code = "IP1", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "SendSettingsGprs")]
        SetIPAndPort = 1,

        [NanoMessageCode(Code = "REBOOT", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "RebootDevice")]
        RebootDevice = 2,

        [NanoMessageCode(Code = "RESET!", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "ResetDevice")]
        ResetDevice = 3,

        [NanoMessageCode(Code = "SHUTDOWN", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "ShutdownDevice")]
        ShutdownDevice = 4,

        /// <summary>
        /// S1, S0 and S2 share a prefix and differ only in the trailing digit, so the whole code
        /// text, not its first letter, selects the command.
        /// </summary>
        [NanoMessageCode(Code = "S1", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "SendSettingsApn")]
        EnableGPRSMode = 5,

        [NanoMessageCode(Code = "S0", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "DisableGprs")]
        DisableGPRS = 6,

        [NanoMessageCode(Code = "S2", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "EnableGprs")]
        EnableGPRS = 7,

        [NanoMessageCode(Code = "TI", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "SetGprsInterval")]
        SetGPRSInterval = 8,

        [NanoMessageCode(Code = "G1", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "GetSettingsGprs")]
        GetGPRSSettings = 9,

        /// <summary>
        /// The A, B and C prefixes map to authorised number slots 1 to 3; a trailing 1 sets the
        /// slot and a trailing 0, as in A0 for RemoveNumber1, clears it.
        /// </summary>
        [NanoMessageCode(Code = "A1", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "AuthPhone1")]
        AuthorizeNumber1 = 10,

        [NanoMessageCode(Code = "B1", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "AuthPhone2")]
        AuthorizeNumber2 = 11,

        [NanoMessageCode(Code = "C1", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "AuthPhone3")]
        AuthorizeNumber3 = 12,

        [NanoMessageCode(Code = "A0", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "AuthPhone1Remove")]
        RemoveNumber1 = 13,

        [NanoMessageCode(Code = "B0", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "AuthPhone2Remove")]
        RemoveNumber2 = 14,

        [NanoMessageCode(Code = "C0", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "AuthPhone3Remove")]
        RemoveNumber3 = 15,

        [NanoMessageCode(Code = "TZ", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "SetTimeZone")]
        SetTimeZone = 16,

        /// <summary>
        /// NAME1 sets the device name and NAME0 clears it, using the same trailing 1 and 0 pattern
        /// as the number slots.
        /// </summary>
        [NanoMessageCode(Code = "NAME1", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "NameDevice")]
        NameDevice = 17,

        [NanoMessageCode(Code = "NAME0", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "RemoveDeviceName")]
        ClearDeviceName = 18,

        [NanoMessageCode(Code = "LOC", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "LocationRequest")]
        LocationRequest = 19,

        /// <summary>
        /// From here on most features come as pairs whose Code ends in 1 to switch on and 0 to
        /// switch off, for example AGPS1 and AGPS0 or SPEED1 and SPEED0.
        /// </summary>
        [NanoMessageCode(Code = "AGPS1", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "AgpsActivate")]
        ActivateAGPS = 20,

        [NanoMessageCode(Code = "AGPS0", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "AgpsDeactivate")]
        DeactivateAGPS = 21,

        [NanoMessageCode(Code = "SPEED1", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "OverSpeedAlarmActivate")]
        ActivateOverSpeedAlarm = 22,

        [NanoMessageCode(Code = "SPEED0", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "OverSpeedAlarmDeactivate")]
        DeactivateOverSpeedAlarm = 23,

        /// <summary>
        /// Geofence codes differ from that pattern: activation is G1, G2 or G3, and deactivation
        /// appends ",0" instead of replacing the digit, so G1,0 switches fence 1 off.
        /// </summary>
        [NanoMessageCode(Code = "G1", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "ActivateGeofence1")]
        ActivateGeoFenceAlarm1 = 24,

        [NanoMessageCode(Code = "G2", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "ActivateGeofence2")]
        ActivateGeoFenceAlarm2 = 25,

        [NanoMessageCode(Code = "G3", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "ActivateGeofence3")]
        ActivateGeoFenceAlarm3 = 26,

        [NanoMessageCode(Code = "G1,0", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "DeactivateGeofence1")]
        DeactivateGeoFenceAlarm1 = 27,

        [NanoMessageCode(Code = "G2,0", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "DeactivateGeofence2")]
        DeactivateGeoFenceAlarm2 = 28,

        [NanoMessageCode(Code = "G3,0", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "DeactivateGeofence3")]
        DeactivateGeoFenceAlarm3 = 29,

        [NanoMessageCode(Code = "GR1", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "NoGpsWarningActivate")]
        NoGPSWarningActivate = 30,

        [NanoMessageCode(Code = "GR0", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "NoGpsWarningDeactivate")]
        NoGPSWarningDeactivate = 31,

        [NanoMessageCode(Code = "M1", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "DistanceAlarmActivate")]
        ActivateDistanceAlarm = 32,

        [NanoMessageCode(Code = "M0", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "DistanceAlarmDeactivate")]
        DeactivateDistanceAlarm = 33,

        [NanoMessageCode(Code = "L1", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "WireTappingActivate")]
        ActivateWireTapping = 34,

        [NanoMessageCode(Code = "L0", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "WireTappingDeactivate")]
        DeactivateWireTapping = 35,

        [NanoMessageCode(Code = "V1", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "VibrationAlarmActivate")]
        ActivateVibrationAlarm = 36,

        [NanoMessageCode(Code = "V0", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "VibrationAlarmDeactivate")]
        DeactivateVibrationAlarm = 37,

        [NanoMessageCode(Code = "LED1", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "LedLightsOn")]
        TurnOnLED = 38,

        [NanoMessageCode(Code = "LED0", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "LedLightsOff")]
        TurnOffLED = 39,

        [NanoMessageCode(Code = "FL1", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "FallAlarmActivate")]
        ActivateFallAlarm = 40,

        [NanoMessageCode(Code = "FL0", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "FallAlarmDeactivate")]
        DeactivateFallAlarm = 41,

        [NanoMessageCode(Code = "PS1", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "SleepModeActivate")]
        ActivateSleepMode = 42,

        [NanoMessageCode(Code = "PS0", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "SleepModeDeactivate")]
        DeactivateSleepMode = 43,

        /// <summary>
        /// Sleep mode and deep sleep use separate prefixes, PS and DS, each with its own 1 and 0
        /// pair.
        /// </summary>
        [NanoMessageCode(Code = "DS1", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "DeepSleepActivate")]
        ActivateDeepSleep = 44,

        [NanoMessageCode(Code = "DS0", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "DeepSleepDeactivate")]
        DeactivateDeepSleep = 45,

        /// <summary>
        /// GetStatus holds the last value, 46; a new member needs the next free integer and a
        /// matching key in the Nano resources.
        /// </summary>
        [NanoMessageCode(Code = "STATUS", IsGprsSetting = false)]
        [Display(ResourceType = typeof (Nano), Name = "Status")]
        GetStatus = 46
    }

    /// <summary>
    ///     Defines BRAVANEX NanoT003 parameter types for status request
    /// </summary>
    public enum NanoStatusParameter
    {
        /// <summary>
        /// Unlike NanoSMSCode, these members carry only a Display key, with values 0 to 8 set
        /// explicitly.
        /// </summary>
        [Display(ResourceType = typeof (Nano), Name = "ParamDataTransmissionInterval")] DataTransmissionInterval = 0,

        [Display(ResourceType = typeof (Nano), Name = "ParamAuthNumber1")] AuthorizeNumber1 = 1,

        [Display(ResourceType = typeof (Nano), Name = "ParamAuthNumber2")] AuthorizeNumber2 = 2,

        [Display(ResourceType = typeof (Nano), Name = "ParamAuthNumber3")] AuthorizeNumber3 = 3,

        [Display(ResourceType = typeof (Nano), Name = "ParamTimeZoneSetup")] TimeZoneSetup = 4,

        [Display(ResourceType = typeof (Nano), Name = "ParamOverSpeedAlarm")] OverSpeedAlarm = 5,

        [Display(ResourceType = typeof (Nano), Name = "ParamMovementAlarm")] MovementAlarm = 6,

        [Display(ResourceType = typeof (Nano), Name = "ParamVibrationAlarm")] VibrationAlarm = 7,

        /// <summary>
        /// Misc has no Display attribute, so no Nano resource key is attached to it.
        /// </summary>
        Misc = 8
    }

    /// <summary>
    ///     Defines BRAVANEX NanoT003 time units
    /// </summary>
    public enum NanoTimeUnit
    {
        /// <summary>
        /// Each value is a character literal, so the underlying integer is that letter's code:
        /// Seconds is 83, Minutes 77 and Hours 72, and (char)NanoTimeUnit.Minutes gives back 'M'.
        /// </summary>
        [Display(ResourceType = typeof (Nano), Name = "TimeUnitSeconds")] Seconds = 'S',

        [Display(ResourceType = typeof (Nano), Name = "TimeUnitMinutes")] Minutes = 'M',

        [Display(ResourceType = typeof (Nano), Name = "TimeUnitHours")] Hours = 'H'
    }
}
