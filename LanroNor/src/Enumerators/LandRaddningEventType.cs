namespace LanroNor.Enumerators
{
	/// <summary>
	/// Event-typer från LandRäddning.
	/// </summary>
	public enum LandRaddningEventType
	{
		/// <summary>
		/// Startar ett larm med angivna koordinater.
		/// </summary>
		StartAlarm = 0,

		/// <summary>
		/// Ny position för angivet larm.
		/// </summary>
		NewPosition = 1,

		/// <summary>
		/// Avser att avsluta ett befintligt larm.
		/// </summary>
		CancelAlarm = 2
	}
}
