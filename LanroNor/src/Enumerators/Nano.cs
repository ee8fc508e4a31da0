using LanroNor.Common.Resources;
using System.ComponentModel.DataAnnotations;
using LanroNor.Common.Attributes;

namespace LanroNor.Enumerators
{
    /// <summary>
    /// Each value is the character code of its Name. For example, Name "3" is 0x33 and Name "D" is
    /// 0x44. The raw message-type character read from the device can therefore be cast directly to
    /// this enum. GSN is written in decimal, but 49 is likewise the code of '1'.
    /// </summary>
    public enum NanoMessageCode
    {
        /// <summary>
        /// Zero matches no message-type character, so a default or unrecognised value reads as
        /// Unknown.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// GSN (a unique code of the device)
        /// </summary>
        [NanoDefinition(Name = "1")] GSN = 49,
        /// <summary>
        /// Message successful
        /// </summary>
        [NanoDefinition(Name = "3")] ParameterSetResponse = 0x33,
        /// <summary>
        /// Status check request
        /// </summary>
        [NanoDefinition(Name = "4")] CheckStatus = 0x34,
        /// <summary>
        /// Heart beat message
        /// </summary>
        [NanoDefinition(Name = "5")] HeartBeat = 0x35,
        /// <summary>
        /// Firmware update Success
        /// </summary>
        [NanoDefinition(Name = "8")] FirmwareUpdateOK = 0x38,
        /// <summary>
        /// Firmware update Fail
        /// </summary>
        [NanoDefinition(Name = "9")] FirmwareUpdateError = 0x39,
        /// <summary>
        /// Real Time Data
        /// </summary>
        [NanoDefinition(Name = "D")] RealTimeData = 0x44
    }

    /// <summary>
    /// Nano GPS Device TCP/IP commands
    /// </summary>
    public enum NanoGPRSCode
    {
        /// <summary>
        /// xxxxxxxM data Transmission interval (3,5,10,20,30 minutes)
        /// </summary>
        [NanoMessageCode(Code = "123456M", IsGprsSetting = true)]
        [Display(ResourceType = typeof(Nano), Name = "TcpDataTransmissionInterval")]
        DataTransmissionInterval = 1,

        /// <summary>
        /// xxxxxxxS0 GPRS Shut down
        /// </summary>
        [NanoMessageCode(Code = "123456S0", IsGprsSetting = false)]
        CloseGPRSConnection = 2,

        /// <summary>
        /// xxxxxxxA1 phone number 1
        /// </summary>
        [NanoMessageCode(Code = "123456A1", IsGprsSetting = true)]
        [Display(ResourceType = typeof(Nano), Name = "TcpAuthNumber1")]
        AuthorizeNumber1 = 3,

        /// <summary>
        /// xxxxxxxA0 cancellation of the phone number 1
        /// </summary>
        [NanoMessageCode(Code = "123456A0", IsGprsSetting = false)]
        RemoveNumber1 = 4,

        /// <summary>
        /// xxxxxxxB1 phone number 2
        /// </summary>
        [NanoMessageCode(Code = "123456B1", IsGprsSetting = true)]
        [Display(ResourceType = typeof(Nano), Name = "TcpAuthNumber2")]
        AuthorizeNumber2 = 5,

        /// <summary>
        /// xxxxxxxB0 cancellation of the phone number 2
        /// </summary>
        [NanoMessageCode(Code = "123456B0", IsGprsSetting = false)]
        RemoveNumber2 = 6,

        /// <summary>
        /// xxxxxxxC1 phone number 3
        /// </summary>
        [NanoMessageCode(Code = "123456C1", IsGprsSetting = true)]
        [Display(ResourceType = typeof(Nano), Name = "TcpAuthNumber3")]
        AuthorizeNumber3 = 7,

        /// <summary>
        /// xxxxxxxC0 cancellation of the phone number 3
        /// </summary>
        [NanoMessageCode(Code = "123456C0", IsGprsSetting = false)]
        RemoveNumber3 = 8,

        /// <summary>
        /// xxxxxxxLY; +8 zone Y=1,0,–1,….+9
        /// </summary>
        [NanoMessageCode(Code = "123456L", IsGprsSetting = true)]
        [Display(ResourceType = typeof(Nano), Name = "TcpTimeZone")]
        TimeZoneSetup = 9,

        /// <summary>
        /// xxxxxxxJ1 over speed alarm activate
        /// 默认值：120km/H
        /// </summary>
        [NanoMessageCode(Code = "123456J1", IsGprsSetting = true)]
        [Display(ResourceType = typeof(Nano), Name = "TcpOverSpeedAlarm")]
        OverSpeedAlarmSetup = 10,

        /// <summary>
        /// xxxxxxxJ0 over speed alarm deactivate.
        /// </summary>
        [NanoMessageCode(Code = "123456J0", IsGprsSetting = false)]
        OverSpeedAlarmReset = 11,

        /// <summary>
        /// xxxxxxxR1 Move alarm activate
        /// 默认从（R1）发送时起算起10分钟无移动就把距离记忆位置更新成这时的GPS坐标，然后有移动时就能S
        /// MS出来（15分钟报警一次）
        /// </summary>
        [NanoMessageCode(Code = "123456R1", IsGprsSetting = true)]
        [Display(ResourceType = typeof(Nano), Name = "TcpMovementAlarm")]
        MovementAlarmSetup = 12,

        /// <summary>
        /// xxxxxxxR0 Move alarm deactivate.
        /// </summary>
        [NanoMessageCode(Code = "123456R0", IsGprsSetting = false)]
        MovementAlarmReset = 13,

        /// <summary>
        /// xxxxxxxW1 Shake alarm activate
        /// 强烈震动报警（15分钟报警一次）
        /// </summary>
        [NanoMessageCode(Code = "123456W1", IsGprsSetting = true)]
        [Display(ResourceType = typeof(Nano), Name = "TcpVibrationAlarm")]
        VibrationAlarmSetup = 14,

        /// <summary>
        /// xxxxxxxW0 Shake alarm deactivate.
        /// </summary>
        [NanoMessageCode(Code = "123456W0", IsGprsSetting = false)]
        VibrationAlarmReset = 15,

        /// <summary>
        /// xxxxxxxAGPS1 AGPS on (irregular update period)
        /// </summary>
        [NanoMessageCode(Code = "123456AGPS1", IsGprsSetting = true)]
        [Display(ResourceType = typeof(Nano), Name = "TcpAGPS")]
        AGPSSetup = 16,

        /// <summary>
        /// xxxxxxAGPS0 AGPS shut down
        /// </summary>
        [NanoMessageCode(Code = "123456AGPS0", IsGprsSetting = false)]
        AGPSReset = 17,

        /// <summary>
        /// xxxxxxxP1 joint activated
        /// 持续2分钟实时监听
        /// </summary>
        [NanoMessageCode(Code = "123456P1", IsGprsSetting = true)]
        [Display(ResourceType = typeof(Nano), Name = "TcpListenIn")]
        ListenIn = 18,

        /// <summary>
        /// xxxxxxxP0 joint activated shut down
        /// </summary>
        [NanoMessageCode(Code = "123456P0", IsGprsSetting = false)]
        ListenInStop = 19,

        /// <summary>
        /// xxxxxxxGSM1 Cell location
        /// </summary>
        [NanoMessageCode(Code = "123456GSM1", IsGprsSetting = true)]
        [Display(ResourceType = typeof(Nano), Name = "TcpCellLocation")]
        CellLocation = 20,

        /// <summary>
        /// xxxxxxxGSM0 Cell location shut down
        /// </summary>
        [NanoMessageCode(Code = "123456GSM0", IsGprsSetting = false)]
        CellLocationStop = 21,

        /// <summary>
        /// xxxxxxxLED1 LED light activate
        /// </summary>
        [NanoMessageCode(Code = "123456LED1", IsGprsSetting = true)]
        [Display(ResourceType = typeof(Nano), Name = "TcpLED")]
        LEDOn = 22,

        /// <summary>
        /// xxxxxxxLED0 LED light shut down
        /// </summary>
        [NanoMessageCode(Code = "123456LED0", IsGprsSetting = false)]
        LEDOff = 23,

        /// <summary>
        /// xxxxxxxF1 Fall detection
        /// 摔倒报警
        /// </summary>
        [NanoMessageCode(Code = "123456F1", IsGprsSetting = true)]
        [Display(ResourceType = typeof(Nano), Name = "TcpFallDetection")]
        FallDetectionActivate = 24,

        /// <summary>
        /// xxxxxxxF0 close fall detection
        /// 关闭摔倒报警
        /// </summary>
        [NanoMessageCode(Code = "123456F0", IsGprsSetting = false)]
        FallDetectionDeactivate = 25,

        /// <summary>
        /// xxxxxxxSP1 Sleeping mode activate
        /// 睡眠模式开启
        /// </summary>
        [NanoMessageCode(Code = "123456SP1", IsGprsSetting = true)]
        [Display(ResourceType = typeof(Nano), Name = "TcpSleepingMode")]
        SleepingModeActivate = 26,

        /// <summary>
        /// xxxxxxxSP0 Sleeping mode shut down
        /// 睡眠模式关闭
        /// </summary>
        [NanoMessageCode(Code = "123456SP0", IsGprsSetting = false)]
        SleepingModeDeactivate = 27,

        /// <summary>
        /// xxxxxxxT Device reboot
        /// 重启设备
        /// </summary>
        [NanoMessageCode(Code = "123456T", IsGprsSetting = false)]
        [Display(ResourceType = typeof(Nano), Name = "TcpReboot")]
        Reboot = 28,

        /// <summary>
        /// xxxxxxxG Location request
        /// 定位请求
        /// </summary>
        [NanoMessageCode(Code = "123456G", IsGprsSetting = false)]
        [Display(ResourceType = typeof(Nano), Name = "TcpRequestStatus")]
        RequestStatus = 29,

        /// <summary>
        /// xxxxxxxV
        /// 读取固件版本
        /// </summary>
        [NanoMessageCode(Code = "123456V", IsGprsSetting = false)]
        [Display(ResourceType = typeof(Nano), Name = "TcpRequestFirmwareVersion")]
        ReadFirmwareVersion = 30
    }

    /// <summary>
    /// Explicit values 0 to 6 identify the miscellaneous Nano settings. Each one has a Display
    /// resource key, used for its text in the user interface.
    /// </summary>
    public enum NanoMiscParameter
    {
        /// <summary>
        /// AGPS
        /// </summary>
        [Display(ResourceType = typeof(Nano), Name = "ParamAGps")]
        AGPS = 0,

        /// <summary>
        /// Wire tapping listening
        /// 线路监听
        /// </summary>
        [Display(ResourceType = typeof(Nano), Name = "ParamListenIn")]
        ListenIn = 1,

        /// <summary>
        /// Automatic cell location once per 3 hours
        /// General Packet Radio Service （GPRS is not affected）
        /// 自动发送基站定位，定位时间间隔 3 小时
        /// </summary>
        [Display(ResourceType = typeof(Nano), Name = "ParamCellLocation")]
        CellLocation = 2,

        /// <summary>
        /// LED Lights
        /// LED 灯
        /// </summary>
        [Display(ResourceType = typeof(Nano), Name = "ParamLedLights")]
        LEDLights = 3,

        /// <summary>
        /// Fall detection (regular update period)
        /// 摔倒报警（按正常定位周期上报）
        /// </summary>
        [Display(ResourceType = typeof(Nano), Name = "ParamFallDetection")]
        FallDetection = 4,

        /// <summary>
        /// Sleeping mode turns on deep sleeping as soon as GPS location is completed.
        /// GPS定位后立刻进入深度睡眠模式;
        /// </summary>
        [Display(ResourceType = typeof(Nano), Name = "ParamSleepingMode")]
        SleepingMode = 5,

        /// <summary>
        /// Reboot main device
        /// 重启主机
        /// </summary>
        [Display(ResourceType = typeof(Nano), Name = "ParamReboot")]
        Reboot = 6
    }

    /// <summary>
    /// The values are the character codes of the status letters: 65 is 'A' and 86 is 'V'. The
    /// status character from a heartbeat can be cast to this enum directly. Any other letter casts
    /// to an undefined value rather than failing.
    /// </summary>
    public enum NanoHeartBeatStatus
    {
        /// <summary>
        /// A – with GPS information | A – GPS定位信息
        /// </summary>
        [NanoDefinition(Name = "A")]
        HasGPS = 65,

        /// <summary>
        /// V – No GPS information | V - 无 "GPS定位信息
        /// </summary>
        [NanoDefinition(Name = "V")]
        NoGPS = 86
    }
}
