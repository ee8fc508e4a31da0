/*
 * Loads the stored user's active alarms and notifications into two bound lists and fetches one
 * carrier's details, while exposing translated labels for the alarm list screen. Both fetch
 * methods follow the same pattern: clear GeneralErrorMessage, raise IsLoading, call the injected
 * service, then set Unauthorized or an error message from the APIResponseModel before lowering
 * IsLoading. The loading, error and Unauthorized flags and CurrentUser come from the base view
 * model. Initialize only runs the alarm fetch, so a view calls it before reading either list.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using Plugin.Connectivity;
using RendaVan.Domain;
using RendaVan.Service.Contracts;
using LanroNor.Common.Helpers;
using System.Collections.Generic;
using LanroNor.Common.DTO;


namespace RendaVan.Service.ViewModels
{
    public class AlarmListViewModel : BaseViewModel
    {
        /// <summary>
        /// Resolved from the SimpleIoc container in the constructor and used by both fetch methods;
        /// the base class resolves its own reference as well.
        /// </summary>
        private readonly IBravanexService _service;

        /// <summary>
        /// Backing fields stay null until GetAllAlarmsIn24Hours has assigned them, so a view bound
        /// before Initialize finishes sees null lists.
        /// </summary>
        private List<AlarmMinDTO> _activeAlarmsTypeAlarm;
        private List<AlarmMinDTO> _activeAlarmsTypeNotification;

        /// <summary>
        /// Each label property asks Translator on every read instead of caching, so the text always
        /// reflects the translator's current answer for that key.
        /// </summary>
        public string AlarmListTitle { get { return Translator.GetString("AlarmListViewLabels_AlarmsLabel");  } }
        public string NotificationsTitle { get { return Translator.GetString("AlarmListViewLabels_NotificationLabel"); } }
        public string ActiveAlarmsTitle { get { return Translator.GetString("AlarmListViewLabels_ActiveAlarmsTitle"); } }
        public string AlarmListGeoFence { get { return Translator.GetString("AlarmListViewLabels_GeoFence");}}
        public string AlarmListGeoFenceEnter { get { return Translator.GetString("AlarmListViewLabels_GeoFenceEnter"); } }
        public string AlarmListBatteryLow { get { return Translator.GetString("AlarmListViewLabels_BatteryLow"); } }
        public string AlarmListDeviceOff { get { return Translator.GetString("AlarmListViewLabels_DeviceOff"); } }
        public string AlarmListDeviceOn { get { return Translator.GetString("AlarmListViewLabels_DeviceOn"); } }
        public string AlarmListEmergencyNoCall { get { return Translator.GetString("AlarmListViewLabels_EmergencyNoCall"); } }
        public string AlarmListEmergencySMS { get { return Translator.GetString("AlarmListViewLabels_EmergencySMSIndication"); } }     
        public string AlarmListManualAlarm { get { return Translator.GetString("AlarmListViewLabels_ManualAlarm"); } }
        public string AlarmListManualAlarmDevice { get { return Translator.GetString("AlarmListViewLabels_ManualAlarmDevice"); } }
        public string AlarmListDeviceInactive { get { return Translator.GetString("AlarmListViewLabels_DeviceInactive"); } }
        public string AlarmListFallDown { get { return Translator.GetString("AlarmListViewLabels_FallDown"); } }
        public string AlarmListOverSpeed { get { return Translator.GetString("AlarmListViewLabels_OverSpeed"); } }
        public string AlarmListMotion { get { return Translator.GetString("AlarmListViewLabels_Motion"); } }
        public string AlarmListMovement { get { return Translator.GetString("AlarmListViewLabels_Movement"); } }
        public string AlarmListAlarmCreated { get { return Translator.GetString("AlarmListViewLabels_AlarmCreated"); } }
        public string AlarmListAlarmAccepted { get { return Translator.GetString("AlarmListViewLabels_AlarmAccepted"); } }
        public string AlarmListAlarmHandled { get { return Translator.GetString("AlarmListViewLabels_AlarmHandled"); } }
        public string AlarmListAlarmEnded { get { return Translator.GetString("AlarmListViewLabels_AlarmEnded"); } }
        public string CantFetchAlarmMessage { get { return Translator.GetString("AlarmListViewLabels_CantFetchAlarmMessage"); } }
        public string CantFetchUserMessage { get { return Translator.GetString("AlarmListViewLabels_CantFetchUserMessage"); } }
        public string InformationIsNotFullyFetched { get { return Translator.GetString("AlarmListViewLabels_InformationIsNotFullyFetched"); } }
        public string AlarmListNoMotion { get { return Translator.GetString("AlarmListViewLabels_NoMotion"); } }
        public string AlarmListPropertyCommunicationLimit { get { return Translator.GetString("AlarmListViewLabels_PropertyCommunicationLimit"); } }
        public string AlarmListBeaconEnter { get { return Translator.GetString("AlarmListViewLabels_BeaconEnter"); } }
        public string AlarmListBeaconExit { get { return Translator.GetString("AlarmListViewLabels_BeaconExit"); } }
        public string AlarmListReactivated { get { return Translator.GetString("AlarmListViewLabels_Reactivated"); } }
        public string AlarmListAlarmButton { get { return Translator.GetString("AlarmListViewLabels_AlarmButton"); } }
        public string AlarmListBed { get { return Translator.GetString("AlarmListViewLabels_Bed"); } }
        public string AlarmListDoor { get { return Translator.GetString("AlarmListViewLabels_Door"); } }
        public string AlarmListEnuresis { get { return Translator.GetString("AlarmListViewLabels_Enuresis"); } }
        public string AlarmListEpilepsy { get { return Translator.GetString("AlarmListViewLabels_Epilepsy"); } }
        public string AlarmListFall { get { return Translator.GetString("AlarmListViewLabels_Fall"); } }
        public string AlarmListFire { get { return Translator.GetString("AlarmListViewLabels_Fire"); } }
        public string AlarmListSafety { get { return Translator.GetString("AlarmListViewLabels_Safety"); } }
        public string AlarmListSmoke { get { return Translator.GetString("AlarmListViewLabels_Smoke") ; } }
        public string AlarmListGridPowerDown { get { return Translator.GetString("AlarmListViewLabels_GridPowerDown"); } }
        public string AlarmListGridPowerUp { get { return Translator.GetString("AlarmListViewLabels_GridPowerUp") ; } }
        public string AlarmListBatteryAlarmRadioUnit { get { return Translator.GetString("AlarmListViewLabels_BatteryAlarmRadioUnit"); } }
        public string AlarmListBatteryAlarmCentralUnit { get { return Translator.GetString("AlarmListViewLabels_BatteryAlarmCentralUnit"); } }
        public string AlarmListRadioUnitError { get { return Translator.GetString("AlarmListViewLabels_RadioUnitError"); } }
        public string AlarmListSystemAlarm  { get { return Translator.GetString("AlarmListViewLabels_SystemAlarm"); } }
        public string AlarmListLogAlarm { get { return Translator.GetString("AlarmListViewLabels_LogAlarm"); } }
        public string AlarmListTestAlarm { get { return Translator.GetString("AlarmListViewLabels_TestAlarm"); } }
        public string LoadingText { get { return Translator.GetString("AlarmListViewLabels_LoadingText"); } }
        /// <summary>
        /// This key comes from the carrier profile label group, unlike the other keys in this
        /// class.
        /// </summary>
        public string MapErrorTitle { get { return Translator.GetString("CarrierProfileViewLabels_Map_Error_ErrorTitle"); } }

        /// <summary>
        /// MvvmLight's Set raises PropertyChanged only when the new value differs from the old one;
        /// for a List that means a different instance, so editing the current list in place does
        /// not notify the view.
        /// </summary>
        public List<AlarmMinDTO> ActiveAlarmsTypeAlarm
        {
            get { return _activeAlarmsTypeAlarm; }
            set { Set(ref _activeAlarmsTypeAlarm, value); }
        }
        public List<AlarmMinDTO> ActiveAlarmsTypeNotification
        {
            get { return _activeAlarmsTypeNotification; }
            set { Set(ref _activeAlarmsTypeNotification, value); }
        }


        /// <summary>
        /// The base constructor runs first, resolving its own service and Translator and choosing
        /// the test or normal server from the stored user.
        /// </summary>
        public AlarmListViewModel()
        {
            _service = SimpleIoc.Default.GetInstance<IBravanexService>();
        }

        public async Task Initialize()
        {
            await GetAllAlarmsIn24Hours(); 
        }

        /// <summary>
        /// Loads alarms and notifications for the stored user and sets the loading, error and
        /// Unauthorized flags that the view binds to.
        /// </summary>
        public async Task GetAllAlarmsIn24Hours()
        {
            // Clearing the message first keeps an error from an earlier fetch from lingering after
            // a successful one.
            GeneralErrorMessage = string.Empty;
            IsLoading = true;
            // Without a customer id there is nothing to search, so the call is skipped and the
            // fetch error is shown at once; 0 counts as missing just as null does.
            if (CurrentUser == null || CurrentUser.CustomerId == null || CurrentUser.CustomerId == 0)
            {
                GeneralErrorMessage = CantFetchAlarmMessage;
                IsLoading = false;
                return;
            }
            // PagingEnabled is false, so page number and row count only bound the request; results
            // are ordered newest first by CreatedDate.
            var p = new AlarmSearchParameters { CustomerId = CurrentUser.CustomerId, DepartmentId = CurrentUser.HomeDepartmentID, IsNotification = false, PageNumber = 1, PageRowCount = 1000, PagingEnabled = false, Processed = false, SearchQuery = null, SortColumn = "CreatedDate", SortOrder = "desc", TotalRowCount = 0, UserId = CurrentUser.Id };
            // The user object is passed with the search parameters, and the same user's ids also
            // appear inside the parameters.
            var response = await _service.GetAllAlarmsAsync(CurrentUser, p);
            // A missing result gives empty lists rather than null so bound views have something to
            // show; a present result may still carry null lists.
            ActiveAlarmsTypeAlarm = response?.Result == null ? new List<AlarmMinDTO>() : response?.Result?.Alarms;
            // Both lists are decided only by whether Result is null, so a response that carries
            // both a Result and an error still fills the lists from that Result.
            ActiveAlarmsTypeNotification = response?.Result == null ? new List<AlarmMinDTO>() : response?.Result?.Notifications;
            // An unauthorized error sets Unauthorized, and the fetch error message is set as well,
            // because the result is also null in that case.
            if (response?.Error?.ErrorCode == UnauthorizedText)
            {
                Unauthorized = true;
            }
            // For example, a response of null, or one with an Unauthorized error and no Result,
            // leaves both lists empty and shows CantFetchAlarmMessage.
            if (response?.Result == null)
            {
                GeneralErrorMessage = CantFetchAlarmMessage;
            }
            // Reached only when the service call completes; the early return above lowers the flag
            // itself.
            IsLoading = false;
        }

        /// <summary>
        /// Returns the carrier, or null with either Unauthorized or the user-fetch error set; a
        /// null response with no error counts as a fetch failure.
        /// </summary>
        public async Task<CarrierDTO> GetCarrier(int carrierId)
        {
            // Uses the same shared flags as the alarm fetch, so calling both at once lets
            // whichever finishes last decide IsLoading and the message.
            GeneralErrorMessage = string.Empty;
            IsLoading = true;

            var response = await _service.GetCarrierDetailsAsync(carrierId);
            // The success path returns before the error checks, so an Unauthorized flag set by an
            // earlier call is left unchanged rather than cleared.
            if (response?.Result != null)
            {
                IsLoading = false;
                return response.Result;
            }
            // Unlike the alarm fetch, an unauthorized reply sets only the flag and no message; any
            // other failure, including a null response, shows CantFetchUserMessage.
            if (response?.Error?.ErrorCode == UnauthorizedText)
            {
                Unauthorized = true;
            }
            else {
                GeneralErrorMessage = CantFetchUserMessage;
            }
            IsLoading = false;
            // Callers must handle null, which is returned whenever Result is missing, whatever the
            // reason.
            return null;
        }
    }
}
