/*
 * Lists miscellaneous MiniFinder parameters that carry only a Display key in the MiniFinder
 * resource class, numbered 0 to 6 by position.
 */
using LanroNor.Common.Resources;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Enumerators
{
	/// <summary>
	/// Typen som representerar ett meddelande som ska skickas till en MiniFinder-enhet.
	/// </summary>
	public enum MiniFinderMiscParameter
	{
		/// <summary>
		/// These names repeat features in MiniFinderGPRSCode, but the values do not line up: AGPS
		/// is 0 here while AGPSSetup is 16 there, and casting ListenIn (1) to MiniFinderGPRSCode
		/// gives DataTransmissionInterval.
		/// </summary>
		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "ParamAGps")]
		AGPS,

		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "ParamListenIn")]
		ListenIn,

		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "ParamCellLocation")]
		CellLocation,

		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "ParamLedLights")]
		LEDLights,

		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "ParamFallDetection")]
		FallDetection,

		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "ParamSleepingMode")]
		SleepingMode,

		[Display(ResourceType = typeof(LanroNor.Common.Resources.MiniFinder), Name = "ParamReboot")]
		Reboot
	}
}
