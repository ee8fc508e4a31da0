using LanroNor.Common.Resources;
using System.ComponentModel.DataAnnotations;
using LanroNor.Common.Attributes;

namespace LanroNor.Enumerators
{
    /// <summary>
    /// The numeric values are explicit and run from 0 to 15. Keep existing numbers unchanged,
    /// because a stored or transmitted value maps back to a member only by its number.
    /// </summary>
    public enum MiniFinderStatus
    {
        /// <summary>
        /// Zero is the enum default, so an uninitialised or unmatched status reads as Unknown.
        /// </summary>
        [MiniFinderDefinition(Name = "", DisplayName = "", IsErrand = false)]
        Unknown = 0,
        [MiniFinderDefinition(Name = "", DisplayName = "", IsErrand = false)]
        HeartBeat = 1,
        [MiniFinderDefinition(Name = "", DisplayName = "", IsErrand = false)]
        NoSignal = 2,
        [MiniFinderDefinition(Name = "", DisplayName = "", IsErrand = false)]
        GPS = 3,
        [MiniFinderDefinition(Name = "", DisplayName = "", IsErrand = false)]
        GSM = 4,
        [MiniFinderDefinition(Name = "", DisplayName = "", IsErrand = false)]
        DeviceNormal = 5,
        [MiniFinderDefinition(Name = "", DisplayName = "", IsErrand = false)]
        DeviceFault = 6,
        /// <summary>
        /// SOSAlarm is the first status flagged as an errand. Values 7 to 10, 14 and 15 are
        /// errands, while 11 to 13 are not.
        /// </summary>
        [MiniFinderDefinition(Name = "", DisplayName = "", IsErrand = true)]
        SOSAlarm = 7,
        [MiniFinderDefinition(Name = "", DisplayName = "", IsErrand = true)]
        OverSpeedAlarm = 8,
        [MiniFinderDefinition(Name = "", DisplayName = "", IsErrand = true)]
        FallDownAlarm = 9,
        /// <summary>
        /// BatteryLow is an errand, but its counterpart BatteryNormal is not. A recovery status
        /// therefore does not raise an errand of its own.
        /// </summary>
        [MiniFinderDefinition(Name = "", DisplayName = "", IsErrand = true)]
        BatteryLow = 10,
        [MiniFinderDefinition(Name = "", DisplayName = "", IsErrand = false)]
        BatteryNormal = 11,
        /// <summary>
        /// MotionAlarm and MovementAlarm are not flagged as errands, unlike the other alarm
        /// statuses.
        /// </summary>
        [MiniFinderDefinition(Name = "", DisplayName = "", IsErrand = false)]
        MotionAlarm = 12,
        [MiniFinderDefinition(Name = "", DisplayName = "", IsErrand = false)]
        MovementAlarm = 13,
        /// <summary>
        /// AreaExit and AreaEnter are both errands, so crossing a fence in either direction raises
        /// one.
        /// </summary>
        [MiniFinderDefinition(Name = "", DisplayName = "", IsErrand = true)]
        AreaExit = 14,
        [MiniFinderDefinition(Name = "", DisplayName = "", IsErrand = true)]
        AreaEnter = 15
    }

    /// <summary>
    /// Explicit values 0 to 8 name the groups of settings. Only Misc carries no Display attribute,
    /// so it has no display text key.
    /// </summary>
    public enum MiniFinderStatusParameter
    {
        /// <summary>
        /// Data transmission interval
        /// 数据发送时间
        /// </summary>
        [Display(ResourceType = typeof(MiniFinder), Name = "ParamDataTransmissionInterval")]
        DataTransmissionInterval = 0,

        /// <summary>
        /// Authorized phone number 1
        /// 授权的电话号码一
        /// </summary>
        [Display(ResourceType = typeof(MiniFinder), Name = "ParamAuthNumber1")]
        AuthorizeNumber1 = 1,

        /// <summary>
        /// Authorized phone number 2
        /// 授权的电话号码二
        /// </summary>
        [Display(ResourceType = typeof(MiniFinder), Name = "ParamAuthNumber2")]
        AuthorizeNumber2 = 2,

        /// <summary>
        /// Authorized phone number 3
        /// 授权的电话号码三
        /// </summary>
        [Display(ResourceType = typeof(MiniFinder), Name = "ParamAuthNumber3")]
        AuthorizeNumber3 = 3,

        /// <summary>
        /// Time zone setup
        /// 时区设置
        /// </summary>
        [Display(ResourceType = typeof(MiniFinder), Name = "ParamTimeZoneSetup")]
        TimeZoneSetup = 4,

        /// <summary>
        /// Over speed alarm
        /// 超速报警
        /// </summary>
        [Display(ResourceType = typeof(MiniFinder), Name = "ParamOverSpeedAlarm")]
        OverSpeedAlarm = 5,

        /// <summary>
        /// Movement alarm
        /// 移动报警
        /// </summary>
        [Display(ResourceType = typeof(MiniFinder), Name = "ParamMovementAlarm")]
        MovementAlarm = 6,

        /// <summary>
        /// Vibration alarm
        /// 震动报警
        /// </summary>
        [Display(ResourceType = typeof(MiniFinder), Name = "ParamVibrationAlarm")]
        VibrationAlarm = 7,

        /// <summary>
        /// Misc is the catch-all group. It has no resource name, so code that reads the Display
        /// attribute gets none for this member.
        /// </summary>
        Misc = 8,
    }

    /// <summary>
    /// Each value is the character code of the unit letter, so casting to char gives 'S', 'M' or
    /// 'H'. For example, (char)MiniFinderTimeUnit.Minutes is 'M'. The value can therefore be
    /// appended straight onto a command string. Changing a value changes the letter that gets sent.
    /// </summary>
    public enum MiniFinderTimeUnit
    {
        /// <summary>
        /// Seconds
        /// 秒
        /// </summary>
        [Display(ResourceType = typeof(MiniFinder), Name = "TimeUnitSeconds")]
        Seconds = (int)'S',

        /// <summary>
        /// Minutes
        /// 分
        /// </summary>
        [Display(ResourceType = typeof(MiniFinder), Name = "TimeUnitMinutes")]
        Minutes = (int)'M',

        /// <summary>
        /// Hours
        /// 小时
        /// </summary>
        [Display(ResourceType = typeof(MiniFinder), Name = "TimeUnitHours")]
        Hours = (int)'H',
    }

    /// <summary>
    /// The members have no explicit values, so each number is its position in the list, starting at
    /// 0. Inserting or reordering members renumbers every member after that point, and any stored
    /// numbers would then point at different commands. The command text comes from the
    /// MiniFinderMessageCode attribute, not from the member name or number.
    /// </summary>
    public enum MiniFinderSMSCode
    {
        /// <summary>
        /// Get IMEI and version information
        /// 获取IMEI和版本信息
        /// </summary>
        [MiniFinderMessageCode(Code = "VERSION", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "GetIMEIAndVersion")]
        GetVersion,

        /// <summary>
        /// Set up GPRS settings
        /// 设置GPRS服务器IP和端口
        /// </summary>
        [MiniFinderMessageCode(Code = "IP1", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "SendSettingsGprs")]
        SetIPAndPort,

        /// <summary>
        /// Reboot
        /// 重启
        /// </summary>
        [MiniFinderMessageCode(Code = "REBOOT", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "RebootDevice")]
        RebootDevice,

        /// <summary>
        /// Restore to defaults factory settings
        /// 恢复出厂设置
        /// </summary>
        [MiniFinderMessageCode(Code = "RESET!", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "ResetDevice")]
        ResetDevice,

        /// <summary>
        /// Power off
        /// 关机
        /// </summary>
        [MiniFinderMessageCode(Code = "SHUTDOWN", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "ShutdownDevice")]
        ShutdownDevice,

        /// <summary>
        /// Set up GPRS mode
        /// 开启GPRS模式
        /// </summary>
        [MiniFinderMessageCode(Code = "S1", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "SendSettingsApn")]
        EnableGPRSMode,

        /// <summary>
        /// Turn off GPRS
        /// 关闭GPRS
        /// </summary>
        [MiniFinderMessageCode(Code = "S0", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "DisableGprs")]
        DisableGPRS,

        /// <summary>
        /// Turn on GPRS intially open by default
        /// 打开GPRS 默认开启
        /// </summary>
        [MiniFinderMessageCode(Code = "S2", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "EnableGprs")]
        EnableGPRS,

        /// <summary>
        /// Set up GPRS interval
        /// 设定GPRS上传数据时间间隔
        /// </summary>
        [MiniFinderMessageCode(Code = "TI", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "SetGprsInterval")]
        SetGPRSInterval,

        /// <summary>
        /// Query GPRS settings
        /// 查询GPRS状态
        /// </summary>
        [MiniFinderMessageCode(Code = "G1", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "GetSettingsGprs")]
        GetGPRSSettings,

        /// <summary>
        /// Setup authorized phone number 1
        /// 设置授权的发送指令的手机门机号码1
        /// </summary>
        [MiniFinderMessageCode(Code = "A1", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "AuthPhone1")]
        AuthorizeNumber1,

        /// <summary>
        /// Setup authorized phone number 2
        /// 设置授权的发送指令的手机门机号码2
        /// </summary>
        [MiniFinderMessageCode(Code = "B1", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "AuthPhone2")]
        AuthorizeNumber2,

        /// <summary>
        /// Setup authorized phone number 3
        /// 设置授权的发送指令的手机门机号码3
        /// </summary>
        [MiniFinderMessageCode(Code = "C1", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "AuthPhone3")]
        AuthorizeNumber3,

        /// <summary>
        /// Remove authorized phone number 1
        /// 取消授权的发送指令的手机门机号码1
        /// </summary>
        [MiniFinderMessageCode(Code = "A0", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "AuthPhone1Remove")]
        RemoveNumber1,

        /// <summary>
        /// Remove authorized phone number 2
        /// 取消授权的发送指令的手机门机号码2
        /// </summary>
        [MiniFinderMessageCode(Code = "B0", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "AuthPhone2Remove")]
        RemoveNumber2,

        /// <summary>
        /// Remove authorized phone number 3
        /// 取消授权的发送指令的手机门机号码3
        /// </summary>
        [MiniFinderMessageCode(Code = "C0", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "AuthPhone3Remove")]
        RemoveNumber3,

        /// <summary>
        /// Setup time zone
        /// 设置门机时区
        /// </summary>
        [MiniFinderMessageCode(Code = "TZ", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "SetTimeZone")]
        SetTimeZone,

        /// <summary>
        /// Name the device
        /// 门机命名 自定义门机名称,用于在手机上显示名称
        /// </summary>
        [MiniFinderMessageCode(Code = "NAME1", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "NameDevice")]
        NameDevice,

        /// <summary>
        /// Clears the device name
        /// 清除门机命名
        /// </summary>
        [MiniFinderMessageCode(Code = "NAME0", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "RemoveDeviceName")]
        ClearDeviceName,

        /// <summary>
        /// Location request
        /// 定位请求
        /// </summary>
        [MiniFinderMessageCode(Code = "LOC", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "LocationRequest")]
        LocationRequest,

        /// <summary>
        /// AGPS positioning activate
        /// AGPS定位开启
        /// </summary>
        [MiniFinderMessageCode(Code = "AGPS1", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "AgpsActivate")]
        ActivateAGPS,

        /// <summary>
        /// AGPS positioning cease
        /// AGPS定位关闭
        /// </summary>
        [MiniFinderMessageCode(Code = "AGPS0", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "AgpsDeactivate")]
        DeactivateAGPS,

        /// <summary>
        /// Over speed alarm turn on
        /// 超速报警开启
        /// </summary>
        [MiniFinderMessageCode(Code = "SPEED1", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "OverSpeedAlarmActivate")]
        ActivateOverSpeedAlarm,

        /// <summary>
        /// Over speed alarm turn off
        /// 超速报警关闭
        /// </summary>
        [MiniFinderMessageCode(Code = "SPEED0", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "OverSpeedAlarmDeactivate")]
        DeactivateOverSpeedAlarm,

        /// <summary>
        /// Activate GeoFence 1
        /// 开启地理围栏1
        /// </summary>
        [MiniFinderMessageCode(Code = "G1", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "ActivateGeofence1")]
        ActivateGeoFenceAlarm1,

        /// <summary>
        /// Activate GeoFence 2
        /// 开启地理围栏2
        /// </summary>
        [MiniFinderMessageCode(Code = "G2", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "ActivateGeofence2")]
        ActivateGeoFenceAlarm2,

        /// <summary>
        /// Activate GeoFence 3
        /// 开启地理围栏3
        /// </summary>
        [MiniFinderMessageCode(Code = "G3", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "ActivateGeofence3")]
        ActivateGeoFenceAlarm3,

        /// <summary>
        /// Deactivate GeoFence 1
        /// 关闭地理围栏1
        /// </summary>
        [MiniFinderMessageCode(Code = "G1,0", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "DeactivateGeofence1")]
        DeactivateGeoFenceAlarm1,

        /// <summary>
        /// Deactivate GeoFence 2
        /// 关闭地理围栏2
        /// </summary>
        [MiniFinderMessageCode(Code = "G2,0", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "DeactivateGeofence2")]
        DeactivateGeoFenceAlarm2,

        /// <summary>
        /// Deactivate GeoFence 3
        /// 关闭地理围栏3
        /// </summary>
        [MiniFinderMessageCode(Code = "G3,0", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "DeactivateGeofence3")]
        DeactivateGeoFenceAlarm3,

        /// <summary>
        /// No GPS signal warning activate
        /// 无GPS信号报警开启
        /// </summary>
        [MiniFinderMessageCode(Code = "GR1", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "NoGpsWarningActivate")]
        NoGPSWarningActivate,

        /// <summary>
        /// No GPS signal warning deactivate
        /// 无GPS信号报警关闭
        /// </summary>
        [MiniFinderMessageCode(Code = "GR0", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "NoGpsWarningDeactivate")]
        NoGPSWarningDeactivate,

        /// <summary>
        /// Distance alarm activate
        /// 距离报警开启
        /// </summary>
        [MiniFinderMessageCode(Code = "M1", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "DistanceAlarmActivate")]
        ActivateDistanceAlarm,

        /// <summary>
        /// Distance alarm deactivate
        /// 距离报警关闭
        /// </summary>
        [MiniFinderMessageCode(Code = "M0", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "DistanceAlarmDeactivate")]
        DeactivateDistanceAlarm,

        /// <summary>
        /// Wire tapping listening Activate
        /// 打开门机监听功能
        /// </summary>
        [MiniFinderMessageCode(Code = "L1", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "WireTappingActivate")]
        ActivateWireTapping,

        /// <summary>
        /// Wire tapping listening Deactivate
        /// 关闭门机监听功能
        /// </summary>
        [MiniFinderMessageCode(Code = "L0", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "WireTappingDeactivate")]
        DeactivateWireTapping,

        /// <summary>
        /// Vibration alarm activate
        /// 震动报警开启
        /// </summary>
        [MiniFinderMessageCode(Code = "V1", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "VibrationAlarmActivate")]
        ActivateVibrationAlarm,

        /// <summary>
        /// Vibration alarm deactivate
        /// 震动报警关闭
        /// </summary>
        [MiniFinderMessageCode(Code = "V0", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "VibrationAlarmDeactivate")]
        DeactivateVibrationAlarm,

        /// <summary>
        /// Activate LEDs
        /// 打开LED灯
        /// </summary>
        [MiniFinderMessageCode(Code = "LED1", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "LedLightsOn")]
        TurnOnLED,

        /// <summary>
        /// Deactivate LEDs
        /// 关闭LED灯
        /// </summary>
        [MiniFinderMessageCode(Code = "LED0", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "LedLightsOff")]
        TurnOffLED,

        /// <summary>
        /// Fall alarm activate
        /// 跌倒报警开启
        /// </summary>
        [MiniFinderMessageCode(Code = "FL1", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "FallAlarmActivate")]
        ActivateFallAlarm,

        /// <summary>
        /// Fall alarm deactivate
        /// 跌倒报警关闭
        /// </summary>
        [MiniFinderMessageCode(Code = "FL0", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "FallAlarmDeactivate")]
        DeactivateFallAlarm,

        /// <summary>
        /// Sleeping mode activate
        /// 睡眠模式开启
        /// </summary>
        [MiniFinderMessageCode(Code = "PS1", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "SleepModeActivate")]
        ActivateSleepMode,

        /// <summary>
        /// Sleeping mode deactivate
        /// 睡眠模式关闭
        /// </summary>
        [MiniFinderMessageCode(Code = "PS0", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "SleepModeDeactivate")]
        DeactivateSleepMode,

        /// <summary>
        /// Deep sleeping mode activate
        /// 深度睡眠模式开启
        /// </summary>
        [MiniFinderMessageCode(Code = "DS1", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "DeepSleepActivate")]
        ActivateDeepSleep,

        /// <summary>
        /// Deep sleeping mode deactivate
        /// 深度睡眠模式关闭
        /// </summary>
        [MiniFinderMessageCode(Code = "DS0", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "DeepSleepDeactivate")]
        DeactivateDeepSleep,

        /// <summary>
        /// Get settings
        /// 获取所有设置的信息
        /// </summary>
        [MiniFinderMessageCode(Code = "STATUS", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "Status")]
        GetStatus,

        /// <summary>
        /// Reboot, sent by name (command=Reboot9The)
        /// </summary>
        [MiniFinderMessageCode(Code = "REBOOT", IsGprsSetting = false)]
        [Display(ResourceType = typeof(MiniFinder), Name = "RebootDevice")]
        Reboot9The,
    }
}
