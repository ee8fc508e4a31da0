/*
 * Lists the commands that can be issued to a Keruve device. Each member has a KeruveMessageCode
 * attribute holding its code string and the DTO type its response is read into, and a Display
 * attribute whose Name is a key in the Keruve resource class. No member sets an explicit value, so
 * values run from 0 in declaration order, and inserting or moving a member changes the number of
 * every member after it.
 */
using LanroNor.Common.Attributes;
using LanroNor.Common.DTO;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Enumerators
{
	/// <summary>
	/// Typen som representerar ett kommando mot Keruve-enheten..
	/// </summary>
	public enum KeruveCommandType
	{
		/// <summary>
		/// GetInfo, GetSimStatus and GetRegistrationDetails are the only commands that name their
		/// own result DTO; every other member uses KeruveAsyncActionResultDTO.
		/// </summary>
		[KeruveMessageCode(Code = "getinfo", ResponseType = typeof(KeruveAsyncInfoActionResultDTO)), Display(ResourceType = typeof(LanroNor.Common.Resources.Keruve), Name = "CommandGetInfo")]
		GetInfo,

		/// <summary>
		/// Locate and ForceLocate carry the same code "locate" and the same display key
		/// CommandLocate, so neither the code string nor the shown name tells these two members
		/// apart.
		/// </summary>
		[KeruveMessageCode(Code = "locate", ResponseType = typeof(KeruveAsyncActionResultDTO)), Display(ResourceType = typeof(LanroNor.Common.Resources.Keruve), Name = "CommandLocate")]
		Locate,

		[KeruveMessageCode(Code = "enablelivetracking", ResponseType = typeof(KeruveAsyncActionResultDTO)), Display(ResourceType = typeof(LanroNor.Common.Resources.Keruve), Name = "CommandEnableLiveTracking")]
		EnableLiveTracking,

		[KeruveMessageCode(Code = "disablelivetracking", ResponseType = typeof(KeruveAsyncActionResultDTO)), Display(ResourceType = typeof(LanroNor.Common.Resources.Keruve), Name = "CommandDisableLiveTracking")]
		DisableLiveTracking,

		[KeruveMessageCode(Code = "enableliveview", ResponseType = typeof(KeruveAsyncActionResultDTO)), Display(ResourceType = typeof(LanroNor.Common.Resources.Keruve), Name = "CommandEnableLiveView")]
		EnableLiveView,

		[KeruveMessageCode(Code = "disableliveview", ResponseType = typeof(KeruveAsyncActionResultDTO)), Display(ResourceType = typeof(LanroNor.Common.Resources.Keruve), Name = "CommandDisableLiveView")]
		DisableLiveView,

		/// <summary>
		/// The member name does not match its code: the code is "seturl" and the display key is
		/// CommandSetUrl, so searching by either will not turn up the name GprsConfiguration.
		/// </summary>
		[KeruveMessageCode(Code = "seturl", ResponseType = typeof(KeruveAsyncActionResultDTO)), Display(ResourceType = typeof(LanroNor.Common.Resources.Keruve), Name = "CommandSetUrl")]
		GprsConfiguration,

		[KeruveMessageCode(Code = "setlivetrackingtimer", ResponseType = typeof(KeruveAsyncActionResultDTO)), Display(ResourceType = typeof(LanroNor.Common.Resources.Keruve), Name = "CommandSetLiveTrackingTimer")]
		LiveTrackingTimer,

		[KeruveMessageCode(Code = "setgeofence", ResponseType = typeof(KeruveAsyncActionResultDTO)), Display(ResourceType = typeof(LanroNor.Common.Resources.Keruve), Name = "CommandSetGeoFence")]
		SetGeoFence,

		/// <summary>
		/// The code "addwatch" differs from the member name, as do "activesim" for ActivateSim and
		/// "update" for UpdateFirmware.
		/// </summary>
		[KeruveMessageCode(Code = "addwatch", ResponseType = typeof(KeruveAsyncActionResultDTO)), Display(ResourceType = typeof(LanroNor.Common.Resources.Keruve), Name = "CommandAddDevice")]
		AddDevice,

		[KeruveMessageCode(Code = "activesim", ResponseType = typeof(KeruveAsyncActionResultDTO)), Display(ResourceType = typeof(LanroNor.Common.Resources.Keruve), Name = "CommandActivateSim")]
		ActivateSim,

		[KeruveMessageCode(Code = "suspendsim", ResponseType = typeof(KeruveAsyncActionResultDTO)), Display(ResourceType = typeof(LanroNor.Common.Resources.Keruve), Name = "CommandSuspendSim")]
		SuspendSim,

		[KeruveMessageCode(Code = "getsimstatus", ResponseType = typeof(KeruveAsyncSimStatusActionResultDTO)), Display(ResourceType = typeof(LanroNor.Common.Resources.Keruve), Name = "CommandGetSimStatus")]
		GetSimStatus,

		[KeruveMessageCode(Code = "getregistrationdetails", ResponseType = typeof(KeruveAsyncRegistrationActionResultDTO)), Display(ResourceType = typeof(LanroNor.Common.Resources.Keruve), Name = "CommandGetRegistrationDetails")]
		GetRegistrationDetails,

		[KeruveMessageCode(Code = "update", ResponseType = typeof(KeruveAsyncActionResultDTO)), Display(ResourceType = typeof(LanroNor.Common.Resources.Keruve), Name = "CommandUpdateFirmware")]
		UpdateFirmware,

		/// <summary>
		/// Sent by name (command=ForceLocate); a locate that the device carries out at once.
		/// </summary>
		[KeruveMessageCode(Code = "locate", ResponseType = typeof(KeruveAsyncActionResultDTO)), Display(ResourceType = typeof(LanroNor.Common.Resources.Keruve), Name = "CommandLocate")]
		ForceLocate,
	}
}
