/*
 * Lists the settings and commands that can go to a MiniFinder device, giving each a
 * MiniFinderMessageCode attribute with its code string and an IsGprsSetting flag. Most features
 * come as a pair: a member whose code ends in 1 with the flag true, and a reset member whose code
 * ends in 0 with the flag false. Every member with IsGprsSetting true also has a Display key in
 * the MiniFinder resource class. Among the false ones, only Reboot, RequestStatus and
 * ReadFirmwareVersion have one.
 */
using LanroNor.Common.Attributes;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Enumerators
{
	/// <summary>
	/// Numbering starts at 1 and continues by position, so CloseGPRSConnection is 2,
	/// AuthorizeNumber1 is 3 and ReadFirmwareVersion is 30. No member has the value 0, so
	/// default(MiniFinderGPRSCode) is an undefined value.
	/// </summary>
	public enum MiniFinderGPRSCode
	{
		/// <summary>
		/// DataTransmissionInterval and TimeZoneSetup are settings with no matching reset member.
		/// CloseGPRSConnection, whose code ends in S0, is flagged false like the resets.
		/// </summary>
		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "TcpDataTransmissionInterval")]
		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456M", IsGprsSetting = true)]
		DataTransmissionInterval = 1,

		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456S0", IsGprsSetting = false)]
		CloseGPRSConnection,

		/// <summary>
		/// The three authorized-number slots use the letters A, B and C, each with a code ending in
		/// 1 to set the number and one ending in 0 to remove it.
		/// </summary>
		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "TcpAuthNumber1")]
		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456A1", IsGprsSetting = true)]
		AuthorizeNumber1,

		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456A0", IsGprsSetting = false)]
		RemoveNumber1,

		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "TcpAuthNumber2")]
		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456B1", IsGprsSetting = true)]
		AuthorizeNumber2,

		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456B0", IsGprsSetting = false)]
		RemoveNumber2,

		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "TcpAuthNumber3")]
		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456C1", IsGprsSetting = true)]
		AuthorizeNumber3,

		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456C0", IsGprsSetting = false)]
		RemoveNumber3,

		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "TcpTimeZone")]
		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456L", IsGprsSetting = true)]
		TimeZoneSetup,

		/// <summary>
		/// The over-speed, movement and vibration alarm setups each pair with a Reset member whose
		/// code swaps the trailing 1 for 0.
		/// </summary>
		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "TcpOverSpeedAlarm")]
		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456J1", IsGprsSetting = true)]
		OverSpeedAlarmSetup,

		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456J0", IsGprsSetting = false)]
		OverSpeedAlarmReset,

		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "TcpMovementAlarm")]
		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456R1", IsGprsSetting = true)]
		MovementAlarmSetup,

		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456R0", IsGprsSetting = false)]
		MovementAlarmReset,

		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "TcpVibrationAlarm")]
		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456W1", IsGprsSetting = true)]
		VibrationAlarmSetup,

		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456W0", IsGprsSetting = false)]
		VibrationAlarmReset,

		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "TcpAGPS")]
		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456AGPS1", IsGprsSetting = true)]
		AGPSSetup,

		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456AGPS0", IsGprsSetting = false)]
		AGPSReset,

		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "TcpListenIn")]
		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456P1", IsGprsSetting = true)]
		ListenIn,

		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456P0", IsGprsSetting = false)]
		ListenInStop,

		/// <summary>
		/// RequestStatus's code "123456G" is also the start of "123456GSM1" and "123456GSM0", so
		/// only a full-string comparison separates a status request from the cell-location codes.
		/// </summary>
		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "TcpCellLocation")]
		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456GSM1", IsGprsSetting = true)]
		CellLocation,

		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456GSM0", IsGprsSetting = false)]
		CellLocationStop,

		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "TcpLED")]
		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456LED1", IsGprsSetting = true)]
		LEDOn,

		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456LED0", IsGprsSetting = false)]
		LEDOff,

		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "TcpFallDetection")]
		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456F1", IsGprsSetting = true)]
		FallDetectionActivate,

		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456F0", IsGprsSetting = false)]
		FallDetectionDeactivate,

		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "TcpSleepingMode")]
		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456SP1", IsGprsSetting = true)]
		SleepingModeActivate,

		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456SP0", IsGprsSetting = false)]
		SleepingModeDeactivate,

		/// <summary>
		/// Reboot, RequestStatus and ReadFirmwareVersion are one-shot commands: each is flagged
		/// false yet has a Display key, and none has a counterpart member.
		/// </summary>
		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "TcpReboot")]
		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456T", IsGprsSetting = false)]
		Reboot,

		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "TcpRequestStatus")]
		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456G", IsGprsSetting = false)]
		RequestStatus,

		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "TcpRequestFirmwareVersion")]
		[LanroNor.Common.Attributes.MiniFinderMessageCode(Code = "123456V", IsGprsSetting = false)]
		ReadFirmwareVersion
	}
}
