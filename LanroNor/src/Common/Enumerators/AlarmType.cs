using LanroNor.Common.Resources;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Common.Enumerators
{
    /// <summary>
    /// Values fall in three numeric groups: 0 to 19, from 1001 and from 2001; the gaps are part of
    /// the numbering, so a new member needs its own explicit value and no existing number may be
    /// reused or changed.
    /// </summary>
    public enum AlarmType
    {
        /// <summary>
        ///     Hanterar generell geofence logik som i Exit eller Enter
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "GeoFence", Description = "GeoFenceDescription")]
        GeoFence = 00,

        /// <summary>
        ///     Status på batteriindikering
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "BatteryLow", Description = "BatteryLowDescription")]
        BatteryLow = 01,

        /// <summary>
        ///     Sensorn har känt av skärning av kabel i strömmen till kontakten
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "DeviceOff", Description = "DeviceOffDescription")]
        DeviceOff = 02,

        /// <summary>
        ///     Sensorn har känt av sättande av kabel i strömmen till kontakten och därefter så meddelas
        ///     aktuell status som skall vara sättningsläget
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "DeviceOn", Description = "DeviceOnDescription")]
        DeviceOn = 03,

        /// <summary>
        ///     Calypso-varningslarm
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "EmergencyNoCall", Description = "EmergencyNoCallDescription")]
        EmergencyNoCall = 04,

        /// <summary>
        ///     [Calypso-varningslarm via markörsändare (indikering)
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "EmergencySMSIndication",
            Description = "EmergencySMSIndicationDescription")]
        EmergencySMSIndication = 05,

        /// <summary>
        ///     Larm Man ned
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "ManualAlarm", Description = "ManualAlarmDescription")]
        ManualAlarm = 06,

        /// <summary>
        ///     Hanterar generell geofence logik som Enter
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "GeoFenceEnter", Description = "GeoFenceEnterDescription")]
        GeoFenceEnter = 07,

        /// <summary>
        ///     Agent inte kommunicerat inom skattat tidsintervall
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "DeviceInactive", Description = "DeviceInactiveDescription")]
        DeviceInactive = 08,

        /// <summary>
        /// Display name and description are read from the AlarmTypes resources by these key names,
        /// so each key must exist there; a missing key shows up only when the text is looked up.
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "ManualAlarmDevice", Description = "ManualAlarmDeviceDescription")]
        ManualAlarmDevice = 09,

        /// <summary>
        ///     Fall detekterad
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "FallDown", Description = "FallDownDescription")]
        FallDown = 10,

        /// <summary>
        ///     For sole indication
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "OverSpeed", Description = "OverSpeedDescription")]
        OverSpeed = 11,

        /// <summary>
        ///     Detekterad rörelse
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "Motion", Description = "MotionDescription")]
        Motion = 12,

        /// <summary>
        ///     Gps-position börjar förändras efter en period av att batteristatusen legat under lägsta godkända nivå
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "Movement", Description = "MovementDescription")]
        Movement = 13,

        /// <summary>
        ///     Ingen detekterad rörelse på länge
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "NoMotion", Description = "NoMotionDescription")]
        NoMotion = 14,

        /// <summary>
        ///     Beacon enter triggad
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "BeaconEnter", Description = "BeaconEnterDescription")]
        BeaconEnter = 15,

        /// <summary>
        ///     Beacon exit triggad
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "BeaconExit", Description = "BeaconExitDescription")]
        BeaconExit = 16,

        /// <summary>
        ///     Agent återaktiverad
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "Reactivated", Description = "ReactivatedDescription")]
        Reactivated = 17,

        [Display(ResourceType = typeof(AlarmTypes), Name = "DrugTest", Description = "DrugTestDescription")]
        DrugTest = 18,

        [Display(ResourceType = typeof(AlarmTypes), Name = "General", Description = "GeneralDescription")]
        General = 19,

        /// <summary>
        ///     Visar om enhet signalerar trygghet i Safety state
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "Safety", Description = "SafetyDescription")]
        Safety = 1001,

        /// <summary>
        ///     Hanterar fastaktiva larmknappar
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "AlarmButton", Description = "AlarmButtonDescription")]
        AlarmButton = 1002,

        /// <summary>
        ///     Visar status på rökindikering
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "Smoke", Description = "SmokeDescription")]
        Smoke = 1003,

        /// <summary>
        ///     Alarm från dörr avkänning
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "Door", Description = "DoorDescription")]
        Door = 1004,

        /// <summary>
        ///     Visar status på brandlarmtrigger
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "Fire", Description = "FireDescription")]
        Fire = 1005,

        /// <summary>
        ///     Alarm från sängmatta
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "Bed", Description = "BedDescription")]
        Bed = 1006,

        /// <summary>
        ///     Alarm från fallsensor
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "Fall", Description = "FallDescription")]
        Fall = 1007,

        /// <summary>
        ///     Alarm från sensor för enures
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "Enuresis", Description = "EnuresisDescription")]
        Enuresis = 1008,

        /// <summary>
        ///     Alarm från sensor för epilepsi
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "Epilepsy", Description = "EpilepsyDescription")]
        Epilepsy = 1009,

        /// <summary>
        /// Smoke, door and fire alarms that have an action plan; they show the texts of Smoke,
        /// Door and Fire.
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "Smoke", Description = "SmokeDescription")]
        Smoke1 = 1010,

        [Display(ResourceType = typeof(AlarmTypes), Name = "Door", Description = "DoorDescription")]
        Door1 = 1011,

        [Display(ResourceType = typeof(AlarmTypes), Name = "Fire", Description = "FireDescription")]
        Fire1 = 1012,

        [Display(ResourceType = typeof(AlarmTypes), Name = "OpenDoor", Description = "OpenDoorDescription")]
        OpenDoor = 1013,

        [Display(ResourceType = typeof(AlarmTypes), Name = "OverHeating", Description = "OverHeatingDescription")]
        OverHeating = 1014,

        /// <summary>
        ///     Nätet har slagits av
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "GridPowerDown", Description = "GridPowerDownDescription")]
        GridPowerDown = 2001,

        /// <summary>
        ///     Nätet har slagits på
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "GridPowerUp", Description = "GridPowerUpDescription")]
        GridPowerUp = 2002,

        /// <summary>
        ///     Fjärdenhet har låg batterinivå
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "BatteryAlarmRadioUnit",
            Description = "BatteryAlarmRadioUnitDescription")]
        BatteryAlarmRadioUnit = 2003,

        /// <summary>
        ///     Centralenhet har låg batterinivå
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "BatteryAlarmCentralUnit",
            Description = "BatteryAlarmCentralUnitDescription")]
        BatteryAlarmCentralUnit = 2004,

        /// <summary>
        ///     Det har uppstått ett fel i radioenheten
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "RadioUnitError", Description = "RadioUnitErrorDescription")]
        RadioUnitError = 2005,

        /// <summary>
        ///     Systemlarm
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "SystemAlarm", Description = "SystemAlarmDescription")]
        SystemAlarm = 2006,

        /// <summary>
        ///     Testlarm
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "TestAlarm", Description = "TestAlarmDescription")]
        TestAlarm = 2007,

        /// <summary>
        ///     Loggindikering
        /// </summary>
        [Display(ResourceType = typeof(AlarmTypes), Name = "LogAlarm", Description = "LogAlarmDescription")]
        LogAlarm = 2008
    }
}
