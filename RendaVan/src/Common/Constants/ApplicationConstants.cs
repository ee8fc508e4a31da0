/*
 * Holds the app's fixed values: stored-setting key names, relative API paths, and tables that turn
 * HTTP status codes, alarm statuses, alarm types and action plan statuses into string keys. Each
 * translator is a static switch that returns a constant from the matching strings class, or ""
 * when no case matches, so an unknown value gives an empty key instead of an exception. The code
 * keeps no state besides these constants and the methods depend on no call order, so any member
 * can be read at any time. The enum types come in through the single using directive.
 */
using LanroNor.Common.Enumerators;

namespace RendaVan.Common.Constants
{
	/// <summary>
	/// Related values sit in nested classes and are reached through them, as in
	/// ApplicationConstants.ApiEndpoints.Carriers. Only the outer class is static. The nested
	/// classes hold nothing but constants and static methods.
	/// </summary>
	public static class ApplicationConstants
	{
        /// <summary>
        /// This is static readonly, not const. Other assemblies therefore read its value at run
        /// time instead of copying it in when they compile. The same choice means it cannot be used
        /// in a switch case label or in an attribute argument.
        /// </summary>
        public static readonly int DefaultNumberOfPositions = 10;

        /// <summary>
        /// Each value here is exactly the text of its constant's name, so SavedUserKey holds
        /// "SavedUserKey". The value is what gets used as the key. Renaming only the constant
        /// leaves the key unchanged, but editing the string changes it.
        /// </summary>
        public class SharedPreferencesKeys
		{
			public const string SavedUserKey = "SavedUserKey";
			public const string DeclinedAlarmsKey = "DeclinedAlarmsKey";
			public const string FCMTokenKey = "FCMTokenKey";
			public const string ShowGeofenceKey = "ShowGeofenceKey";
			public const string SatelliteMapViewKey = "SatelliteMapViewKey";
			public const string RememberUserCheckboxKey = "RememberUserCheckboxKey";
		}

		/// <summary>
		/// Paths differ in whether they begin or end with "/", for example "/api/carriers/" next to
		/// "api/carriers/positions/". Whatever joins them to a base address gets the text exactly
		/// as written, so adding or removing a slash here changes the URL that results.
		/// </summary>
		public class ApiEndpoints
		{
            public const string GetAllAlarmsin24Hour = "/api/alarms/allmin/";
            public const string CarrierAlarms = "/api/alarms/min/carriers/";
            public const string CarrierAlarmUsers = "api/users/min/alarm/carrier/related/";
            public const string DepartmentCarriers = "/api/carriers/min/paged/";
			public const string DepartmentUsers = "/api/users/department/";
			public const string DepartmentAlarmUsers = "/api/users/min/alarm/department/";
			public const string MyDepartments = "/api/customers/min/departments/users/";
			public const string Carriers = "/api/carriers/min/";
			public const string OneCarrier = "/api/carriers/";
			public const string NotationSettings = "/api/customers/notationsettings/";
			public const string UserDetails = "/api/users/profile/";
			public const string Traces = "/api/traces";
            public const string EndTrace = "/api/traces/end";

            /// <summary>
            /// This path has no leading "/", unlike most of its neighbours. Keep that in mind when
            /// comparing how the paths are built into full addresses.
            /// </summary>
            public const string CarrierPositions = "api/carriers/positions/";

			/// <summary>
			/// "/api/account/" ends in "/", while UpdatePushToken below spells out its own full
			/// path under the same prefix. The two strings do not depend on each other.
			/// </summary>
			public const string Account = "/api/account/";
			public const string AcceptTerms = "/api/users/gdpraccept";
			public const string UpdatePushToken = "/api/account/updatepushtoken";

			public const string Alarms = "/api/alarms";
			public const string CreateAlarmFromTrace = "/api/alarms/create";
			public const string DeclineAlarm = "/api/alarms/decline";
			public const string AcceptAlarm = "/api/alarms/accept";
			public const string HandleAlarm = "/api/alarms/handle/web";
			public const string ArrivedAtCarrier = "/api/alarms/arrived";
			/// <summary>
			/// EndAlarm and the action plan paths below have no leading "/", while the other alarm
			/// paths do. Their text is used exactly as written.
			/// </summary>
			public const string EndAlarm = "api/alarms/end/web";
			public const string CarrierActionPlans = "api/actionplans/actionplans";
			public const string CarrierActionPlanByType = "api/actionplans/carrier/hierarchical";

			public const string SaveConsentType = "api/devices/consent";
			public const string GetGeoFence = "api/geofences/id";

            public const string GetAlarmRecipientSchedules = "api/schedules/alarmRecipient/departmentSchedule/";

            public const string SendKeruveCommand = "api/keruve/command/";

			public const string GetAlarmForwardAllUsers = "api/alarms/getalarmforwardusers/";
			public const string ForwardAlarmUsers = "api/alarms/forwardalarm/";
            public const string SendMiniFinderCommand = "api/minifinder/command/";
        }

		/// <summary>
		/// Pairs an integer constant with a lookup from HTTP status codes to the keys in
		/// BravanexErrorStrings.
		/// </summary>
		public class BravanexErrorCodes
		{
			/// <summary>
			/// This has the same value, 401, that GetFriendlyName maps to
			/// BravanexErrorStrings.Unauthorized. Comparing a status with this constant and calling
			/// GetFriendlyName on it therefore agree about that code.
			/// </summary>
			public const int InvalidCredentials = 401;

			/// <summary>
			/// Only 400, 401, 403, 404, 405 and 408 are mapped. For example, 404 gives
			/// "BravanexErrorStrings_NotFound", while 500, 0 or any other value gives "". A server
			/// error therefore produces no key, and the caller has to supply its own fallback.
			/// </summary>
			public static string GetFriendlyName(int status)
			{
				switch (status)
				{
					case 400: return BravanexErrorStrings.BadRequest;
					case 401: return BravanexErrorStrings.Unauthorized;
					case 403: return BravanexErrorStrings.Forbidden;
					case 404: return BravanexErrorStrings.NotFound;
					case 405: return BravanexErrorStrings.MethodNotAllowed;
					case 408: return BravanexErrorStrings.RequestTimeout;
					default: return "";
				}
			}
			
		}

		/// <summary>
		/// Each value is the text "BravanexErrorStrings_" followed by the constant's name.
		/// GetFriendlyName is the reader of these constants shown here, and it returns one of these
		/// six or "".
		/// </summary>
		public class BravanexErrorStrings
		{
			public const string Unauthorized = "BravanexErrorStrings_Unauthorized";
			public const string BadRequest = "BravanexErrorStrings_BadRequest";
			public const string Forbidden = "BravanexErrorStrings_Forbidden";
			public const string NotFound = "BravanexErrorStrings_NotFound";
			public const string MethodNotAllowed = "BravanexErrorStrings_MethodNotAllowed";
			public const string RequestTimeout = "BravanexErrorStrings_RequestTimeout";
		}

        /// <summary>
        /// Holds one grouped value. Because it is a const, unlike DefaultNumberOfPositions, its
        /// number 5 is copied into every compiled place that uses it.
        /// </summary>
        public class CarrierStartSearch
        {
            public const int MinNumberOfCharsOtherReason = 5;
        }

        /// <summary>
        /// Maps an AlarmStatus to its key in AlarmStatusStrings, one case per status member named
        /// below.
        /// </summary>
        public class AlarmStatusTranslator
		{
			/// <summary>
			/// Six statuses have cases. For example, AlarmStatus.AlarmEnded gives
			/// "AlarmStatusLabels_AlarmEnded". Every other value gives "", and the method does not
			/// throw.
			/// </summary>
			public static string GetTranslatedStatus(AlarmStatus status)
			{
				switch (status)
				{
					case AlarmStatus.AlarmAccepted: return AlarmStatusStrings.AlarmAccepted;
					case AlarmStatus.AlarmCreated: return AlarmStatusStrings.AlarmCreated;
					case AlarmStatus.AlarmCreatedReminded: return AlarmStatusStrings.AlarmCreatedReminded;
					case AlarmStatus.AlarmEnded: return AlarmStatusStrings.AlarmEnded;
					case AlarmStatus.AlarmHandled: return AlarmStatusStrings.AlarmHandled;
					case AlarmStatus.AlarmForwarded: return AlarmStatusStrings.AlarmForwarded;
					// The default is also reached by an integer cast to AlarmStatus that names no
					// member. A C# enum variable can hold any value of its underlying type.
					default: return "";
				}
			}
		}

		/// <summary>
		/// These keys start with "AlarmStatusLabels_", the same prefix used by
		/// ActionPlanTypeStatusStrings. Keys from both classes therefore share one naming space. A
		/// new constant in either class must not repeat a suffix already used in the other unless
		/// it is meant to give the same text.
		/// </summary>
		public class AlarmStatusStrings
		{
			public const string AlarmAccepted = "AlarmStatusLabels_AlarmAccepted";
			public const string AlarmCreated = "AlarmStatusLabels_AlarmCreated";
			public const string AlarmCreatedReminded = "AlarmStatusLabels_AlarmCreatedReminded";
			public const string AlarmEnded = "AlarmStatusLabels_AlarmEnded";
			public const string AlarmHandled = "AlarmStatusLabels_AlarmHandled";
			public const string AlarmForwarded = "AlarmStatusLabels_AlarmForwarded";
		}

		public class AlarmTypeTranslator
		{
			/// <summary>
			/// Each case returns the AlarmTypeStrings constant of the same name, but DrugTest, the
			/// manual alarm that the app creates, which takes ManualAlarm's. A new AlarmType
			/// member needs both a case and a constant, since the compiler does not require the
			/// switch to be exhaustive.
			/// </summary>
			public static string GetTranslatedType(AlarmType type)
			{
				switch (type)
				{
					case AlarmType.BatteryLow: return AlarmTypeStrings.BatteryLow;
					case AlarmType.DeviceInactive: return AlarmTypeStrings.DeviceInactive;
					case AlarmType.DeviceOff: return AlarmTypeStrings.DeviceOff;
					case AlarmType.DeviceOn: return AlarmTypeStrings.DeviceOn;
					case AlarmType.EmergencyNoCall: return AlarmTypeStrings.EmergencyNoCall;
					case AlarmType.EmergencySMSIndication: return AlarmTypeStrings.EmergencySMSIndication;
					case AlarmType.GeoFence: return AlarmTypeStrings.GeoFence;
					case AlarmType.GeoFenceEnter: return AlarmTypeStrings.GeoFenceEnter;
					case AlarmType.ManualAlarm: return AlarmTypeStrings.ManualAlarm;
					case AlarmType.DrugTest: return AlarmTypeStrings.ManualAlarm;
					case AlarmType.ManualAlarmDevice: return AlarmTypeStrings.ManualAlarmDevice;
					case AlarmType.FallDown: return AlarmTypeStrings.FallDown;
					case AlarmType.OverSpeed: return AlarmTypeStrings.OverSpeed;
					case AlarmType.Motion: return AlarmTypeStrings.Motion;
					case AlarmType.Movement: return AlarmTypeStrings.Movement;
					case AlarmType.NoMotion: return AlarmTypeStrings.NoMotion;
					case AlarmType.BeaconEnter: return AlarmTypeStrings.BeaconEnter;
					case AlarmType.BeaconExit: return AlarmTypeStrings.BeaconExit;
					case AlarmType.Reactivated: return AlarmTypeStrings.Reactivated;
					case AlarmType.AlarmButton: return AlarmTypeStrings.AlarmButton;
					case AlarmType.Bed: return AlarmTypeStrings.Bed;
					case AlarmType.Door: return AlarmTypeStrings.Door;
					case AlarmType.Enuresis: return AlarmTypeStrings.Enuresis;
					case AlarmType.Epilepsy: return AlarmTypeStrings.Epilepsy;
					case AlarmType.Fall: return AlarmTypeStrings.Fall;
					case AlarmType.Fire: return AlarmTypeStrings.Fire;
					case AlarmType.Safety: return AlarmTypeStrings.Safety;
					case AlarmType.Smoke: return AlarmTypeStrings.Smoke;
					case AlarmType.GridPowerDown: return AlarmTypeStrings.GridPowerDown;
					case AlarmType.GridPowerUp: return AlarmTypeStrings.GridPowerUp;
					case AlarmType.BatteryAlarmRadioUnit: return AlarmTypeStrings.BatteryAlarmRadioUnit;
					case AlarmType.BatteryAlarmCentralUnit: return AlarmTypeStrings.BatteryAlarmCentralUnit;
					case AlarmType.RadioUnitError: return AlarmTypeStrings.RadioUnitError;
					case AlarmType.SystemAlarm: return AlarmTypeStrings.SystemAlarm;
					case AlarmType.LogAlarm: return AlarmTypeStrings.LogAlarm;
					case AlarmType.TestAlarm: return AlarmTypeStrings.TestAlarm;
					// An undefined numeric value cast to AlarmType also lands here and gives "".
					// It is not rejected.
					default: return "";
				}
			}
		}

		/// <summary>
		/// Each constant is named after an AlarmType member. No constant is named after DrugTest,
		/// whose case reuses ManualAlarm. The keys use two prefixes, so a key cannot be built from
		/// the type name alone.
		/// </summary>
		public class AlarmTypeStrings
		{
			/// <summary>
			/// The first ten keys start with "AlarmTypeLabel_". For example, AlarmType.DeviceOn
			/// gives "AlarmTypeLabel_DeviceOn" through GetTranslatedType.
			/// </summary>
			public const string BatteryLow = "AlarmTypeLabel_BatteryLow";
			public const string DeviceInactive = "AlarmTypeLabel_DeviceInactive";
			public const string DeviceOff = "AlarmTypeLabel_DeviceOff";
			public const string DeviceOn = "AlarmTypeLabel_DeviceOn";
			public const string EmergencyNoCall = "AlarmTypeLabel_EmergencyNoCall";
			public const string EmergencySMSIndication = "AlarmTypeLabel_EmergencySMSIndication";
			public const string GeoFence = "AlarmTypeLabel_GeoFence";
			public const string GeoFenceEnter = "AlarmTypeLabel_GeoFenceEnter";
			public const string ManualAlarm = "AlarmTypeLabel_ManualAlarm";
			public const string ManualAlarmDevice = "AlarmTypeLabel_ManualAlarmDevice";
			/// <summary>
			/// From here on, keys start with "AlarmListViewLabels_" instead. For example,
			/// AlarmType.Fire gives "AlarmListViewLabels_Fire". A new constant has to follow
			/// whichever prefix its key really uses.
			/// </summary>
			public const string FallDown = "AlarmListViewLabels_FallDown";
			public const string OverSpeed = "AlarmListViewLabels_OverSpeed";
			public const string Motion = "AlarmListViewLabels_Motion";
			public const string Movement = "AlarmListViewLabels_Movement";
			public const string NoMotion = "AlarmListViewLabels_NoMotion";
			public const string PropertyCommunicationLimit = "AlarmListViewLabels_PropertyCommunicationLimit";
			public const string BeaconEnter = "AlarmListViewLabels_BeaconEnter";
			public const string BeaconExit = "AlarmListViewLabels_BeaconExit";
			public const string Reactivated = "AlarmListViewLabels_Reactivated";
			public const string AlarmButton = "AlarmListViewLabels_AlarmButton";
			public const string Bed = "AlarmListViewLabels_Bed";
			public const string Door = "AlarmListViewLabels_Door";
			public const string Enuresis = "AlarmListViewLabels_Enuresis";
			public const string Epilepsy = "AlarmListViewLabels_Epilepsy";
			public const string Fall = "AlarmListViewLabels_Fall";
			public const string Fire = "AlarmListViewLabels_Fire";
			public const string Safety = "AlarmListViewLabels_Safety";
			public const string Smoke = "AlarmListViewLabels_Smoke";
			public const string GridPowerDown = "AlarmListViewLabels_GridPowerDown";
			public const string GridPowerUp = "AlarmListViewLabels_GridPowerUp";
			public const string BatteryAlarmRadioUnit = "AlarmListViewLabels_BatteryAlarmRadioUnit";
			public const string BatteryAlarmCentralUnit = "AlarmListViewLabels_BatteryAlarmCentralUnit";
			public const string RadioUnitError = "AlarmListViewLabels_RadioUnitError";
			public const string SystemAlarm = "AlarmListViewLabels_SystemAlarm";
			public const string LogAlarm = "AlarmListViewLabels_LogAlarm";
			public const string TestAlarm = "AlarmListViewLabels_TestAlarm";


		}
		/// <summary>
		/// Maps an integer action plan status to its key in ActionPlanTypeStatusStrings.
		/// </summary>
		public class ActionPlanStatusTranslator
		{
			/// <summary>
			/// The method takes an int instead of an ActionPlanStatus, so a raw numeric status can
			/// be passed without a cast. Each case label is an enum member cast to int, which is a
			/// constant expression. For example, passing (int)ActionPlanStatus.SearchStarted
			/// returns "AlarmStatusLabels_SearchStarted".
			/// </summary>
			public static string GetTranslatedActionPlanStatus(int status)
			{
				// If two ActionPlanStatus members had the same numeric value, two case labels here
				// would be equal, and the switch would fail to compile. The order of the cases has
				// no effect on the result.
				switch (status)
				{
					case (int)ActionPlanStatus.AHeadOfSearch:
						return ActionPlanTypeStatusStrings.AHeadOfSearch;
					case (int)ActionPlanStatus.GeoFenceAlarmAccepted:
						return ActionPlanTypeStatusStrings.GeoFenceAlarmAccepted;
					case (int)ActionPlanStatus.GeoFenceAlarmManageYourself:
						return ActionPlanTypeStatusStrings.GeoFenceAlarmManageYourself;
					case (int)ActionPlanStatus.GeoFenceAlarmRecevied:
						return ActionPlanTypeStatusStrings.GeoFenceAlarmRecevied;
					case (int)ActionPlanStatus.HeartBeatAlarmAccepted:
						return ActionPlanTypeStatusStrings.HeartBeatAlarmAccepted;
					case (int)ActionPlanStatus.HeartBeatAlarmManageYourself:
						return ActionPlanTypeStatusStrings.HeartBeatAlarmManageYourself;
					case (int)ActionPlanStatus.HeartBeatAlarmRecevied:
						return ActionPlanTypeStatusStrings.HeartBeatAlarmRecevied;
					case (int)ActionPlanStatus.ManualAlarmAccepted:
						return ActionPlanTypeStatusStrings.ManualAlarmAccepted;
					case (int)ActionPlanStatus.ManualAlarmManageYourself:
						return ActionPlanTypeStatusStrings.ManualAlarmManageYourself;
					case (int)ActionPlanStatus.ManualAlarmRecevied:
						return ActionPlanTypeStatusStrings.ManualAlarmRecevied;
					case (int)ActionPlanStatus.SearchStarted:
						return ActionPlanTypeStatusStrings.SearchStarted;
					case (int)ActionPlanStatus.LowBatteryAlarmAccepted:
						return ActionPlanTypeStatusStrings.LowBatteryAlarmAccepted;
					case (int)ActionPlanStatus.LowBatteryAlarmRecevied:
						return ActionPlanTypeStatusStrings.LowBatteryAlarmRecevied;
					case (int)ActionPlanStatus.LowBatteryAlarmManageYourself:
						return ActionPlanTypeStatusStrings.LowBatteryAlarmManageYourself;
					case (int)ActionPlanStatus.ActiveAlarmAccepted:
						return ActionPlanTypeStatusStrings.ActiveAlarmAccepted;
					case (int)ActionPlanStatus.ActiveAlarmRecevied:
						return ActionPlanTypeStatusStrings.ActiveAlarmRecevied;
					case (int)ActionPlanStatus.ActiveAlarmManageYourself:
						return ActionPlanTypeStatusStrings.ActiveAlarmManageYourself;
					// Any number that matches no listed member, for example 9999 or the value of
					// an ActionPlanStatus member without a case, returns "".
					default: return "";
				}
			}
		}

		/// <summary>
		/// Each value is "AlarmStatusLabels_" followed by the constant's name, the same prefix
		/// AlarmStatusStrings uses.
		/// </summary>
		public class ActionPlanTypeStatusStrings
		{
			/// <summary>
			/// The first seventeen constants, AHeadOfSearch through ActiveAlarmManageYourself, are
			/// the ones GetTranslatedActionPlanStatus returns.
			/// </summary>
			public const string AHeadOfSearch = "AlarmStatusLabels_AHeadOfSearch";
			public const string GeoFenceAlarmAccepted = "AlarmStatusLabels_GeoFenceAlarmAccepted";
			public const string GeoFenceAlarmManageYourself = "AlarmStatusLabels_GeoFenceAlarmManageYourself";
			public const string GeoFenceAlarmRecevied = "AlarmStatusLabels_GeoFenceAlarmRecevied";
			public const string HeartBeatAlarmAccepted = "AlarmStatusLabels_HeartBeatAlarmAccepted";
			public const string HeartBeatAlarmManageYourself = "AlarmStatusLabels_HeartBeatAlarmManageYourself";
			public const string HeartBeatAlarmRecevied = "AlarmStatusLabels_HeartBeatAlarmRecevied";
			public const string ManualAlarmAccepted = "AlarmStatusLabels_ManualAlarmAccepted";
			public const string ManualAlarmManageYourself = "AlarmStatusLabels_ManualAlarmManageYourself";
			public const string ManualAlarmRecevied = "AlarmStatusLabels_ManualAlarmRecevied";
			public const string SearchStarted = "AlarmStatusLabels_SearchStarted";
			public const string LowBatteryAlarmAccepted = "AlarmStatusLabels_LowBatteryAlarmAccepted";
			public const string LowBatteryAlarmRecevied = "AlarmStatusLabels_LowBatteryAlarmRecevied";
			public const string LowBatteryAlarmManageYourself = "AlarmStatusLabels_LowBatteryAlarmManageYourself";
			public const string ActiveAlarmAccepted = "AlarmStatusLabels_ActiveAlarmAccepted";
			public const string ActiveAlarmRecevied = "AlarmStatusLabels_ActiveAlarmRecevied";
			public const string ActiveAlarmManageYourself = "AlarmStatusLabels_ActiveAlarmManageYourself";
			/// <summary>
			/// From here on the constants follow the pattern of an alarm kind followed by
			/// AlarmAccepted, AlarmRecevied or AlarmManageYourself. Each value repeats its
			/// constant's name after the prefix.
			/// </summary>
			public const string ButtonAlarmAccepted = "AlarmStatusLabels_ButtonAlarmAccepted";
			public const string ButtonAlarmRecevied = "AlarmStatusLabels_ButtonAlarmRecevied";
			public const string ButtonAlarmManageYourself = "AlarmStatusLabels_ButtonAlarmManageYourself";
			public const string BeaconEnterAlarmAccepted = "AlarmStatusLabels_BeaconEnterAlarmAccepted";
			public const string BeaconEnterAlarmRecevied = "AlarmStatusLabels_BeaconEnterAlarmRecevied";
			public const string BeaconEnterAlarmManageYourself = "AlarmStatusLabels_BeaconEnterAlarmManageYourself";
			public const string BeaconExitAlarmAccepted = "AlarmStatusLabels_BeaconExitAlarmAccepted";
			public const string BeaconExitAlarmRecevied = "AlarmStatusLabels_BeaconExitAlarmRecevied";
			public const string BeaconExitAlarmManageYourself = "AlarmStatusLabels_BeaconExitAlarmManageYourself";
			public const string BedAlarmAccepted = "AlarmStatusLabels_BedAlarmAccepted";
			public const string BedAlarmRecevied = "AlarmStatusLabels_BedAlarmRecevied";
			public const string BedAlarmManageYourself = "AlarmStatusLabels_BedAlarmManageYourself";
			public const string DeviceOffAlarmAccepted = "AlarmStatusLabels_DeviceOffAlarmAccepted";
			public const string DeviceOffAlarmRecevied = "AlarmStatusLabels_DeviceOffAlarmRecevied";
			public const string DeviceOffAlarmManageYourself = "AlarmStatusLabels_DeviceOffAlarmManageYourself";
			public const string DeviceOnAlarmAccepted = "AlarmStatusLabels_DeviceOnAlarmAccepted";
			public const string DeviceOnAlarmRecevied = "AlarmStatusLabels_DeviceOnAlarmRecevied";
			public const string DeviceOnAlarmManageYourself = "AlarmStatusLabels_DeviceOnAlarmManageYourself";
			public const string DoorAlarmAccepted = "AlarmStatusLabels_DoorAlarmAccepted";
			public const string DoorAlarmRecevied = "AlarmStatusLabels_DoorAlarmRecevied";
			public const string DoorAlarmManageYourself = "AlarmStatusLabels_DoorAlarmManageYourself";
			public const string EnuresisAlarmAccepted = "AlarmStatusLabels_EnuresisAlarmAccepted";
			public const string EnuresisAlarmRecevied = "AlarmStatusLabels_EnuresisAlarmRecevied";
			public const string EnuresisAlarmManageYourself = "AlarmStatusLabels_EnuresisAlarmManageYourself";
			public const string EpilepsyAlarmAccepted = "AlarmStatusLabels_EpilepsyAlarmAccepted";
			public const string EpilepsyAlarmRecevied = "AlarmStatusLabels_EpilepsyAlarmRecevied";
			public const string EpilepsyAlarmManageYourself = "AlarmStatusLabels_EpilepsyAlarmManageYourself";
			public const string FallAlarmAccepted = "AlarmStatusLabels_FallAlarmAccepted";
			public const string FallAlarmRecevied = "AlarmStatusLabels_FallAlarmRecevied";
			public const string FallAlarmManageYourself = "AlarmStatusLabels_FallAlarmManageYourself";
			public const string FallDownAlarmAccepted = "AlarmStatusLabels_FallDownAlarmAccepted";
			public const string FallDownAlarmRecevied = "AlarmStatusLabels_FallDownAlarmRecevied";
			public const string FallDownAlarmManageYourself = "AlarmStatusLabels_FallDownAlarmManageYourself";
			public const string FireAlarmAccepted = "AlarmStatusLabels_FireAlarmAccepted";
			public const string FireAlarmRecevied = "AlarmStatusLabels_FireAlarmRecevied";
			public const string FireAlarmManageYourself = "AlarmStatusLabels_FireAlarmManageYourself";
			/// <summary>
			/// "GeofenceEnter" has a lowercase "f" here, while the AlarmType member and
			/// AlarmTypeStrings use "GeoFenceEnter". Case matters in these names and keys, so each
			/// one is written exactly as it stands.
			/// </summary>
			public const string GeofenceEnterAlarmAccepted = "AlarmStatusLabels_GeofenceEnterAlarmAccepted";
			public const string GeofenceEnterAlarmRecevied = "AlarmStatusLabels_GeofenceEnterAlarmRecevied";
			public const string GeofenceEnterAlarmManageYourself = "AlarmStatusLabels_GeofenceEnterAlarmManageYourself";
			public const string OverSpeedAlarmAccepted = "AlarmStatusLabels_OverSpeedAlarmAccepted";
			public const string OverSpeedAlarmRecevied = "AlarmStatusLabels_OverSpeedAlarmRecevied";
			public const string OverSpeedAlarmManageYourself = "AlarmStatusLabels_OverSpeedAlarmManageYourself";
			public const string SafetyAlarmAccepted = "AlarmStatusLabels_SafetyAlarmAccepted";
			public const string SafetyAlarmRecevied = "AlarmStatusLabels_SafetyAlarmRecevied";
			public const string SafetyAlarmManageYourself = "AlarmStatusLabels_SafetyAlarmManageYourself";
			public const string SmokeAlarmAccepted = "AlarmStatusLabels_SmokeAlarmAccepted";
			public const string SmokeAlarmRecevied = "AlarmStatusLabels_SmokeAlarmRecevied";
			public const string SmokeAlarmManageYourself = "AlarmStatusLabels_SmokeAlarmManageYourself";

		}
	}
}
