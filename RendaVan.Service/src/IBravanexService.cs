/*
 * Declares the service contract used by the view models. Its asynchronous calls wrap each result
 * in an APIResponseModel and cover login and logout, departments, profiles, alarms, carriers,
 * traces, geofences and device commands. Synchronous members cover the stored user, the
 * test-server choice and generic preferences. ViewModelLocator registers BravanexService as the
 * implementation in SimpleIoc, and ResetPasswordViewModel resolves it from there.
 */
using MvvmHelpers;
using LanroNor.Common.DTO;
using LanroNor.Common.Enumerators;
using LanroNor.Common.Helpers;
using RendaVan.Domain;
using RendaVan.Domain.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RendaVan.Service
{
    public interface IBravanexService
    {
        //Account management
        Task<APIResponseModel<MobileUser>> LoginAsync(string username, string password, bool testUser);
        /// <summary>
        /// Takes a token and a secret rather than credentials; both login calls yield the same
        /// MobileUser response type.
        /// </summary>
        Task<APIResponseModel<MobileUser>> LoginStep2Async(string token, string secret);
        Task<APIResponseModel<bool>> AcceptGdprTerms(int userId);
        Task<APIResponseModel<bool>> LogOutAsync(MobileUser user);
        Task<APIResponseModel<bool>> ResetPasswordAsync(string email);

        Task<APIResponseModel<PagedListContainer<CarrierMinDTO>>> GetCarriersForDepartment(int departmentId, MobileUser user);

        Task<APIResponseModel<PagedListContainer<UserMinDTO>>> GetUsersForDepartment(int departmentId, MobileUser user);

        Task<APIResponseModel<PagedListContainer<DepartmentMinDTO>>> GetMyDepartmentsAsync(MobileUser user, string searchterm);

        //Profile
        Task<APIResponseModel<UserDTO>> GetMyProfileInfoAsync(MobileUser user);

        //Alarms
        Task<APIResponseModel<ObservableRangeCollection<AlarmMinDTO>>> GetActiveAlarmsAsync(MobileUser user);
        Task<APIResponseModel<AlarmListDTO>> GetAllAlarmsAsync(MobileUser user, AlarmSearchParameters searchParam);
        Task<APIResponseModel<CarrierDTO>> GetCarrierDetailsAsync(int carrierId);
        Task<APIResponseModel<bool>> GetCustomerNotationSettingsAsync(int carrierId, MobileUser user);
        Task<APIResponseModel<List<ActionPlanDTO>>> GetCarrierActionPlansAsync(int carrierId, MobileUser user);
        Task<APIResponseModel<ActionPlanDTO>> GetActionPlanByType(int carrierId, ActionPlanType type);
        Task<APIResponseModel<UserDTO>> GetAlarmReceiverDetailsAsync(int profileId, MobileUser user);
        Task<APIResponseModel<AlarmForwardUserTreeDTO>> GetForwardAlarmUserList(MobileUser currentUser, int AlarmID);
        Task<APIResponseModel<bool>> ForwardingAlarmList(MobileUser currentUser, ForwardAlarmDTO forwardingUserList);
        //New Trace service calls
        Task<APIResponseModel<TraceDTO>> GetTraceById(int traceId,MobileUser user);
        /// <summary>
        /// motiveComment is optional and defaults to null; TraceReasonType carries the chosen
        /// motive.
        /// </summary>
        Task<APIResponseModel<TraceDTO>> StartCarrierTrace(int carrierId, MobileUser user, TraceReasonType selectedMotive, string motiveComment = null);
        Task<APIResponseModel<bool>> EndCarrierTrace(int carrierId, MobileUser user);
        Task<APIResponseModel<CarrierPositionInformationModel>> GetCurrentCarrierLocationInformation(int carrierId, MobileUser user);
        Task<APIResponseModel<DeviceDTO>> SaveConsentType(DeviceDTO device, MobileUser user);

        //GeoFences
        Task<APIResponseModel<GeoFenceDTO>> GetGeoFence(int id, MobileUser user);
        Task<APIResponseModel<List<GeoFenceDTO>>> GetGeoFencesForCarrier(int id, MobileUser user);

        Task<APIResponseModel<TraceDTO>> UpdateCarrierTrace(TraceDTO trace, MobileUser user);
        Task<APIResponseModel<bool>> SendForceLocate(List<DeviceDTO> devices, MobileUser user);
        Task<APIResponseModel<bool>> SendRebootDevice(List<DeviceDTO> devices, MobileUser user);
        Task<APIResponseModel<AlarmDTO>> GetAlarm(int id, MobileUser user);
        Task<APIResponseModel<List<AlarmRecipientScheduleDTO>>> GetAlarmRecipientSchedules(MobileUser user, int departmentId);
        /// <summary>
        /// Synchronous and unwrapped: the logged-in user comes back as a plain string, not as an
        /// APIResponseModel.
        /// </summary>
        string GetLoggedInUser();

        void SaveLoggedInUser(string user);

        /// <summary>
        /// Synchronous, with no result; LoginAsync also receives a separate testUser flag on each
        /// call.
        /// </summary>
        void SetUseTestServer(bool useTestServer);

        /// <summary>
        /// Forms a generic pair with SaveSharedPreference, both keyed by a string, with the caller
        /// supplying the type argument.
        /// </summary>
        T GetSharedPreference<T>(string key);
        void SaveSharedPreference<T>(string key, T sharedPrefObject);
        /// <summary>
        /// Takes only the token, with no MobileUser argument, unlike the alarm calls below.
        /// </summary>
        Task<APIResponseModel<bool>> UpdatePushToken(string token);

        /// <summary>
        /// otherReason defaults to an empty string, so callers may omit it.
        /// </summary>
        Task<APIResponseModel<bool>> CreateAlarm(AlarmStartDTO alarm, MobileUser currentUser, TraceReasonType reason, string otherReason = "");
        Task<APIResponseModel<bool>> DeclineAlarm(int alarmId, MobileUser currentUser);
        Task<APIResponseModel<bool>> AcceptAlarm(int alarmId, MobileUser user);
        /// <summary>
        /// Takes two independent flags plus an optional motivateException text that defaults to an
        /// empty string.
        /// </summary>
        Task<APIResponseModel<bool>> HandleAlarm(int alarmId, MobileUser user, bool bringInCarrier, bool exceptionFromPlan, string motivateException = "");
        Task<APIResponseModel<bool>> ArrivedAtCarrier(ArrivedAtCarrierDTO arrivedDTO, MobileUser user);
        Task<APIResponseModel<bool>> EndAlarm(EndAlarmDTO endAlarmDTO, MobileUser user);
        /// <summary>
        /// Identifies the user by id instead of by a MobileUser object.
        /// </summary>
        Task<APIResponseModel<bool>> AddCustomNote(int userId, int alarmId, string note);

        /// <summary>
        /// The only asynchronous member whose result is not wrapped in an APIResponseModel, so no
        /// response status comes back alongside the position.
        /// </summary>
        Task<PositionDTO> GetCurrentPhonePosition();

    }
}
