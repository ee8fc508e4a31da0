using LanroNor.Common.Attributes;

namespace LanroNor.Enumerators
{
	/// <summary>
	/// Typen som representerar ett paket med inkommande värden från Keruve-enheten..
	/// </summary>
	public enum KeruvePackageKeys
	{
		/// <summary>
		/// Event-typ.
		/// </summary>
		[KeruveMessageCode(Code = "event_type")]
		EventType,

		/// <summary>
		/// Telefonnummer.
		/// </summary>
		[KeruveMessageCode(Code = "number")]
		Number,

		/// <summary>
		/// SIM-kortets IMSI.
		/// </summary>
		[KeruveMessageCode(Code = "imsi")]
		IMSI,

		/// <summary>
		/// Nuvarande batteristatus; laddar eller inte.
		/// </summary>
		[KeruveMessageCode(Code = "bat_status")]
		Charging,

		/// <summary>
		/// Batterinivå.
		/// </summary>
		[KeruveMessageCode(Code = "bat_level")]
		BatteryLevel,

		/// <summary>
		/// Latitud.
		/// </summary>
		[KeruveMessageCode(Code = "latitude")]
		Latitude,

		/// <summary>
		/// Longitud.
		/// </summary>
		[KeruveMessageCode(Code = "longitude")]
		Longitude,

		/// <summary>
		/// GPS datum.
		/// </summary>
		[KeruveMessageCode(Code = "dateGPS")]
		DateGPS,

		/// <summary>
		/// GPS tid.
		/// </summary>
		[KeruveMessageCode(Code = "timeGPS")]
		TimeGPS,

		/// <summary>
		/// Live tracking igång eller inte.
		/// </summary>
		[KeruveMessageCode(Code = "livetracking_enabled")]
		LiveTrackingEnabled,

		/// <summary>
		/// Live view igång eller inte.
		/// </summary>
		[KeruveMessageCode(Code = "liveview_enabled")]
		LiveViewEnabled,

		/// <summary>
		/// Mjukvaruversion.
		/// </summary>
		[KeruveMessageCode(Code = "version")]
		SoftwareVersion,

		/// <summary>
		/// Felkod om lokalisering inte gick att utföra.
		/// </summary>
		[KeruveMessageCode(Code = "error_gsm")]
		ErrorLocation,

		/// <summary>
		/// Alarm om loggen har filtrerats i rutin meddelande.
		/// </summary>
		[KeruveMessageCode(Code = "alarm")]
		Alarm
	}
}
