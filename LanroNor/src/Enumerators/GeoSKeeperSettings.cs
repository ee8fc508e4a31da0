/*
 * Enumerates the configurable device settings: 80 members valued 0 to 79 by position. Each carries
 * a DeviceSettingKey attribute, and 60 of them set GeoSKeeperCommandIndex to the GeoSCommandIndex
 * command they belong to. The settings of one command are found by reading that attribute, not by
 * value range. SETEMCAL, for example, covers AlarmCallActive and AlarmCallAction at 0 and 1 but
 * PhoneNumber1 to PhoneNumber4 at 69 to 72. No member names SETGSM, PAREA1, PAREA11 or FWUPDATE.
 */
using LanroNor.Common.Attributes;

namespace LanroNor.Enumerators {
    public enum GeoSKeeperSettings {
        /// <summary>
        /// The SETEMCAL group is these two plus PhoneNumber1 to PhoneNumber4 further down, six
        /// members in all.
        /// </summary>
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETEMCAL)]
        AlarmCallActive = 0,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETEMCAL)]
        AlarmCallAction,
        /// <summary>
        /// This member sets no command index. Neither do AllowOnlyAuthorizedIncoming, the
        /// FirmwareUpdate members, GeoFenceAlarmNumber, LRCServerAddress, the NoNetworkIndicator
        /// members, the two SendAlarm members and the last four, twenty in all.
        /// </summary>
        [DeviceSettingKey]
        AllowOffActive,
        /// <summary>
        /// GPSSET is the largest group, with 14 members. It holds the six enter/exit geofence alarm
        /// flags here plus GeoFenceActive, GprsApn, ServerIp, StandardStartMode,
        /// TestIntervalGeoFenceMinutes, TrackingInterval, PortNr and UseSms.
        /// </summary>
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.GPSSET)]
        AlarmOnEnterGeoFence,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.GPSSET)]
        AlarmOnEnterGeoFenceBeep,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.GPSSET)]
        AlarmOnEnterGeoFenceLight,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.GPSSET)]
        AlarmOnExitGeoFence,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.GPSSET)]
        AlarmOnExitGeoFenceBeep,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.GPSSET)]
        AlarmOnExitGeoFenceLight,
        [DeviceSettingKey]
        AllowOnlyAuthorizedIncoming,
        /// <summary>
        /// Each button's Active, Action, Number and Text go to SETMEMO1, SETMEMO2 or SETMEMO3 by
        /// button. Active and Action are listed by kind, one per button, while Number and Text are
        /// listed button by button.
        /// </summary>
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETMEMO1)]
        ButtonOneActive,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETMEMO2)]
        ButtonTwoActive,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETMEMO3)]
        ButtonThreeActive,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETMEMO1)]
        ButtonOneAction,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETMEMO2)]
        ButtonTwoAction,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETMEMO3)]
        ButtonThreeAction,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETMEMO1)]
        ButtonOneNumber,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETMEMO1)]
        ButtonOneText,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETMEMO2)]
        ButtonTwoNumber,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETMEMO2)]
        ButtonTwoText,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETMEMO3)]
        ButtonThreeNumber,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETMEMO3)]
        ButtonThreeText,
        /// <summary>
        /// The device off and device on indicators each have four members (Active, SmsActive,
        /// PhoneNumber, Text), under SETPROFF and SETPRON respectively. The SETLOWBT group below
        /// has the same shape.
        /// </summary>
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETPROFF)]
        DeviceOffIndicatorActive,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETPROFF)]
        DeviceOffIndicatorSmsActive,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETPROFF)]
        DeviceOffIndicatorPhoneNumber,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETPROFF)]
        DeviceOffIndicatorText,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETPRON)]
        DeviceOnIndicatorActive,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETPRON)]
        DeviceOnIndicatorSmsActive,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETPRON)]
        DeviceOnIndicatorPhoneNumber,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETPRON)]
        DeviceOnIndicatorText,
        /// <summary>
        /// EndPoint is the only WEBSET member.
        /// </summary>
        [DeviceSettingKey(GeoSKeeperCommandIndex=GeoSCommandIndex.WEBSET)]
        EndPoint,
        /// <summary>
        /// The SETEMMSG group is the active flag, number and text, at values 31 to 33.
        /// </summary>
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETEMMSG)]
        EmergencySmsActive,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETEMMSG)]
        EmergencySmsNumber,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETEMMSG)]
        EmergencySmsText,
        /// <summary>
        /// The six FirmwareUpdate members, 34 to 39, set no command index, so none is tied to
        /// GeoSCommandIndex.FWUPDATE.
        /// </summary>
        [DeviceSettingKey]
        FirmwareUpdateFtp,
        [DeviceSettingKey]
        FirmwareUpdatePort,
        [DeviceSettingKey]
        FirmwareUpdateUsername,
        [DeviceSettingKey]
        FirmwareUpdatePassword,
        [DeviceSettingKey]
        FirmwareUpdateDirectory,
        [DeviceSettingKey]
        FirmwareUpdateFilename,
        [DeviceSettingKey]
        GeoFenceAlarmNumber,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.GPSSET)]
        GeoFenceActive,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.GPSSET)]
        GprsApn,
        /// <summary>
        /// The SETINCAL group has twelve members: IncomingCallMode at 43, the ten incoming numbers
        /// at 44 to 53, and SoundActive at 74.
        /// </summary>
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETINCAL)]
        IncomingCallMode,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETINCAL)]
        IncomingNumber1,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETINCAL)]
        IncomingNumber2,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETINCAL)]
        IncomingNumber3,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETINCAL)]
        IncomingNumber4,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETINCAL)]
        IncomingNumber5,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETINCAL)]
        IncomingNumber6,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETINCAL)]
        IncomingNumber7,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETINCAL)]
        IncomingNumber8,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETINCAL)]
        IncomingNumber9,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETINCAL)]
        IncomingNumber10,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETLOWBT)]
        LowBatteryIndicatorActive,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETLOWBT)]
        LowBatteryIndicatorSmsActive,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETLOWBT)]
        LowBatteryIndicatorPhoneNumber,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETLOWBT)]
        LowBatteryIndicatorText,
        [DeviceSettingKey]
        LRCServerAddress,
        /// <summary>
        /// These four have the same shape as the other indicator groups but, unlike them, set no
        /// command index.
        /// </summary>
        [DeviceSettingKey]
        NoNetworkIndicatorActive,
        [DeviceSettingKey]
        NoNetworkIndicatorSmsActive,
        [DeviceSettingKey]
        NoNetworkIndicatorPhoneNumber,
        [DeviceSettingKey]
        NoNetworkIndicatorText,
        [DeviceSettingKey]
        SendAlarmRenrobex,
        [DeviceSettingKey]
        SendAlarmLRC,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.GPSSET)]
        ServerIp,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.GPSSET)]
        StandardStartMode,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.GPSSET)]
        TestIntervalGeoFenceMinutes,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.GPSSET)]
        TrackingInterval,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETEMCAL)]
        PhoneNumber1,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETEMCAL)]
        PhoneNumber2,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETEMCAL)]
        PhoneNumber3,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETEMCAL)]
        PhoneNumber4,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.GPSSET)]
        PortNr,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.SETINCAL)]
        SoundActive,
        [DeviceSettingKey(GeoSKeeperCommandIndex = GeoSCommandIndex.GPSSET)]
        UseSms,
        /// <summary>
        /// The last four members, 76 to 79, set no command index. NoCommunicationHours here is 78,
        /// not the 22 its namesake has in ActiveSettings.
        /// </summary>
        [DeviceSettingKey]
        SettingsUpdated,
        [DeviceSettingKey]
        AllSettingsUpdated,
        [DeviceSettingKey]
        NoCommunicationHours,
        /// <summary>
        /// Appending after TraceSent keeps every existing value, while inserting earlier shifts all
        /// later ones, including the numbers quoted above.
        /// </summary>
        [DeviceSettingKey]
        TraceSent
    }
}
