namespace LanroNor.Enumerators
{
	/// <summary>
	/// Typen som representerar olika inställningar för en Keruve-enhet.
	/// </summary>
	public enum KeruveSettings
	{
		/// <summary>
		/// Values follow member order; add new settings at the end so stored numbers keep their
		/// meaning.
		/// </summary>
		LiveTrackingEnabled,
		LiveViewEnabled,
		GeoFence1,
		NoCommunicationHours,
		TrackingInterval
	}
}
