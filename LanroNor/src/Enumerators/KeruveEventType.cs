/*
 * Lists the event kinds a Keruve device reports, with a KeruveEventDefinition attribute marking
 * whether each one counts as an errand.
 */
using LanroNor.Common.Attributes;

namespace LanroNor.Enumerators
{
	/// <summary>
	/// Typen som beskriver en inkommande händelse från Keruve-enheten.
	/// </summary>
	public enum KeruveEventType
	{
		/// <summary>
		/// Unknown is value 0, so default(KeruveEventType) is Unknown, which is not an errand.
		/// </summary>
		[KeruveEventDefinition(IsErrand = false)]
		Unknown,

		[KeruveEventDefinition(IsErrand = false)]
		RoutineMessage,

		[KeruveEventDefinition(IsErrand = false)]
		ChargerConnected,

		[KeruveEventDefinition(IsErrand = false)]
		ChargerDisconnected,

		[KeruveEventDefinition(IsErrand = false)]
		BatteryLevelOk,

		/// <summary>
		/// Only BatteryLevelLow, PowerOff, PowerOn, AreaEnter and AreaExit set IsErrand to true.
		/// </summary>
		[KeruveEventDefinition(IsErrand = true)]
		BatteryLevelLow,

		[KeruveEventDefinition(IsErrand = true)]
		PowerOff,

		[KeruveEventDefinition(IsErrand = true)]
		PowerOn,

		[KeruveEventDefinition(IsErrand = true)]
		AreaEnter,

		[KeruveEventDefinition(IsErrand = true)]
		AreaExit,

		[KeruveEventDefinition(IsErrand = false)]
		LiveViewEnabled,

		[KeruveEventDefinition(IsErrand = false)]
		LiveViewDisabled,

		[KeruveEventDefinition(IsErrand = false)]
		LiveTrackingEnabled,

		[KeruveEventDefinition(IsErrand = false)]
		LiveTrackingDisabled
	}
}
