/*
 * Maps the single-character message codes a MiniFinder device sends to members whose values are
 * those characters. Casting a received char such as 'D' (68) therefore yields RealTimeData, while
 * Unknown is 0 and carries no definition.
 */
using LanroNor.Common.Attributes;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Enumerators
{
	/// <summary>
	/// Typen som representerar ett specifikt meddelande från en MiniFinder-enhet.
	/// </summary>
	public enum MiniFinderMessageCode
	{
		Unknown,

		[MiniFinderDefinition(Name = "1")]
		GSN = '1',

		[MiniFinderDefinition(Name = "3")]
		ParameterSetResponse = '3',

		[MiniFinderDefinition(Name = "4")]
		CheckStatus = '4',

		[MiniFinderDefinition(Name = "5")]
		HeartBeat = '5',

		[MiniFinderDefinition(Name = "8")]
		FirmwareUpdateOK = '8',

		[MiniFinderDefinition(Name = "9")]
		FirmwareUpdateError = '9',

		[MiniFinderDefinition(Name = "D")]
		RealTimeData = 'D',
	}
}
