using LanroNor.Common.Attributes;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Enumerators
{
	/// <summary>
	/// Typen som representerar HeartBeat-statusen från MiniFinder.
	/// </summary>
	public enum MiniFinderHeartBeatStatus
	{
		/// <summary>
		/// The enum value is the status character itself, so casting the received char gives the
		/// member directly; Name must stay equal to that character.
		/// </summary>
		[MiniFinderDefinition(Name = "A")]
		HasGPS = 'A',

		[MiniFinderDefinition(Name = "V")]
		NoGPS = 'V',
	}
}
