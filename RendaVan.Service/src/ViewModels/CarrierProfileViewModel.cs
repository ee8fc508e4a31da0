/*
 * Drives the screens for one monitored carrier: Initialize reads two map preferences, refreshes
 * the carrier through UpdateCarrierDetails, loads forward users, safety zones and action plans,
 * and then picks a current device. UpdateCarrierDetails is the hub that most state-changing
 * actions call afterwards. It applies the server's carrier result, then loads the active trace and
 * alarm by id, and their setters derive the display strings and the IsAlarmActive and
 * IsTraceActive flags. Most alarm and trace actions follow one pattern: clear GeneralErrorMessage,
 * check connectivity, show the modal, call IBravanexService, then either broadcast a Messenger
 * message or set GeneralErrorMessage or Unauthorized. GetCarriersLatestPosition polls positions
 * while an alarm or trace is active, SetCurrentActionPlan picks a plan from the alarm type and
 * status, and the translations region exposes label texts read through Translator.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Elicit.Common.Portable.Extensions;
using GalaSoft.MvvmLight.Messaging;
using LanroNor.Common.DTO;
using LanroNor.Common.Enumerators;
using LanroNor.Common.Extensions;
using RendaVan.Common.Constants;
using RendaVan.Common.Messages;
using RendaVan.Domain;
using Plugin.Connectivity;
using LanroNor.Common.Text;
using System.Threading.Tasks;

namespace RendaVan.Service.ViewModels
{
    /// <summary>
    /// View model behind the monitored person's profile and map screens. It holds the profile,
    /// devices, safety zones, action plans and the active alarm or trace, and sends alarm and trace
    /// actions to IBravanexService. Most actions check connectivity first and put failures in
    /// GeneralErrorMessage; an unauthorized error code sets Unauthorized instead.
    /// </summary>
    public class CarrierProfileViewModel : BaseViewModel
    {
        /// <summary>
        /// Backing fields for the bindable properties below. Each is written through Set in its
        /// property so that bindings get change notifications. The exception is _activeAlarmId,
        /// which Initialize writes directly without notifying.
        /// </summary>
        private int _id;
        private string _personalIdentityNumber;
        private string _firstName;
        private string _lastName;
        private string _departmentName;
        private int _departmentId;
        /// <summary>
        /// Resolved once in the constructor from the SimpleIoc container. Every server call in this
        /// class goes through this one instance, so swapping the registration changes all of them
        /// together.
        /// </summary>
        private readonly IBravanexService _service;
        private TraceDTO _activeTrace;
        private AlarmDTO _activeAlarm;
        private CarrierPositionInformationModel _latestPositionInformation;
        private string _commentValidationErrorMessage;
        private string _motiveComment;
        private TraceReasonType _motive;
        private int? _activeTraceId;
        private DateTime? _alarmStarted;
        private DateTime? _traceStarted;
        private string _traceStartedTime;

        private string _alarmStartedText;
        private string _lastPositionTime;
        private string _alarmStatusText;
        private string _traceReason;
        private string _currentDeviceName;
        private DeviceDTO _currentDevice;
        private bool _showGeofence;
        private bool _traceActive;
        private bool _alarmActive;
        private bool _showUserPosition;
        private bool _showCustomerNotations;
        /// <summary>
        /// Besides backing ActiveAlarmId, this field is read by UpdateCarrierDetails, which uses it
        /// to overwrite the alarm id in a server result that reports a different non-null id. That
        /// keeps an alarm id that an action or Initialize supplied.
        /// </summary>
        private int? _activeAlarmId;
        private string _additionalInfo;
        private CarrierHealthCondition _healthCondition;
        private AlarmEndedType _alarmEndedType;
        private bool _isConsenting;
        private bool _isContactAccepted;
        private bool _isReturnedHome;

        /// <summary>
        /// The safety-zone, plan and forwarding lists start empty rather than null, so bindings and
        /// loops have something to work with before the first load completes.
        /// </summary>
        private List<GeoFenceDTO> _geoFences = new List<GeoFenceDTO>();
        private List<ActionPlanDTO> _carrierActionPlans = new List<ActionPlanDTO>();
        /// <summary>
        /// Holds user ids, not users. It is rebuilt from the check arrays by
        /// SetUpForwardingUsersList just before each forward request, so its contents between sends
        /// carry no meaning.
        /// </summary>
        private List<int> _forwardingUserList = new List<int>();
        private bool _enableSatelliteView;
        /// <summary>
        /// Id is the carrier id that most service calls and every Id &gt; 0 guard read.
        /// CurrentCarrierId is what UpdateCarrierDetails and LoadGeoFences fetch with, so the two
        /// must refer to the same carrier for the screens to agree.
        /// </summary>
        public int Id { get => _id; set => Set(ref _id, value); }
        public string PersonalIdentityNumber { get => _personalIdentityNumber; set => Set(ref _personalIdentityNumber, value); }
        public string FirstName { get => _firstName; set => Set(ref _firstName, value); }
        public string LastName { get => _lastName; set => Set(ref _lastName, value); }
        public string DepartmentName { get => _departmentName; set => Set(ref _departmentName, value); }
        public int DepartmentId { get => _departmentId; set => Set(ref _departmentId, value); }
        /// <summary>
        /// The plain auto-properties from here to Devices raise no change notification when set. A
        /// view bound to them only sees new values when it reads them again.
        /// </summary>
        public int DeviceCount { get; set; }
        public AttachmentDTO CarrierPictureThumbnail { get; set; }
        /// <summary>
        /// Null when no thumbnail is set. It is computed on every read, so it follows a replaced
        /// CarrierPictureThumbnail, but no notification is raised for it.
        /// </summary>
        public byte[] CarrierPictureBytes => CarrierPictureThumbnail?.File;
        public string Info { get; set; }
        public List<AddressDTO> Addresses { get; set; }
        /// <summary>
        /// Every address field below comes from the first address only. With Addresses null or
        /// empty, each returns null. For example, with two addresses, Street is taken from the one
        /// at index 0 and the second is never shown.
        /// </summary>
        public string Street => Addresses?.FirstOrDefault()?.Street;
        public string StreetNumber => Addresses?.FirstOrDefault()?.StreetNumber;
        public string ZipCode => Addresses?.FirstOrDefault()?.ZipCode;
        public string City => Addresses?.FirstOrDefault()?.City;
        public string Country => Addresses?.FirstOrDefault()?.Country;
        /// <summary>
        /// The phone number is the first number of the first address. It is null if the address
        /// list or its phone list is null or empty.
        /// </summary>
        public string PhoneNumber => Addresses?.FirstOrDefault()?.PhoneNumbers?.FirstOrDefault()?.Number;
        /// <summary>
        /// Starts as an empty list. Initialize calls Count and Find on it, and SendForceLocate
        /// calls Any and FindAll, all without a null check, so it is expected to stay non-null
        /// after refreshes.
        /// </summary>
        public List<DeviceDTO> Devices { get; set; } = new List<DeviceDTO>();
        public int BatteryLevel { get; set; }
        public bool HasConsented { get; set; }
        public string CloselyRelatedContactPerson { get; set; }
        public string CloselyRelatedContactPersonPhoneNumber { get; set; }

        public List<GeoFenceScheduleDTO> GeoFenceSchedules { get; set; }

        //Status 
        public bool HasData { get; set; }
        public bool HasPartialData { get; set; }

        /// <summary>
        /// The three department lists are filled by SetUpUserList from AllUsers. Initialize resets
        /// them to empty lists, so SetUpForwardingUsersList's loops run zero times until a forward
        /// list has been loaded.
        /// </summary>
        public List<UserDTO> MyDepartmentUsers { get; set; }
        public List<UserDTO> NearbyDepartmentUsers { get; set; }
        public List<UserDTO> OtherDepartmentUsers { get; set; }
        /// <summary>
        /// Each check array matches the user list of the same department by index. Entries set to
        /// true mark the users that SetUpForwardingUsersList collects into the forwarding request.
        /// </summary>
        public bool[] MyDepartmentCheckList { get; set; }
        public bool[] NearbyDepartmentCheckList { get; set; }
        public bool[] OtherDepartmentCheckList { get; set; }
        /// <summary>
        /// Holds the whole response of the last successful forward-list fetch. SetUpUserList reads
        /// its Result to fill the department lists.
        /// </summary>
        public APIResponseModel<AlarmForwardUserTreeDTO> AllUsers { get; set; }

        /// <summary>
        /// Loaded from a shared preference in Initialize. Setting this property does not store it;
        /// SaveSatelliteMapViewChanges does that separately under the same key.
        /// </summary>
        public bool EnableSatelliteView { get => _enableSatelliteView; set => Set(ref _enableSatelliteView, value); }

        /// <summary>
        /// The carrier to fetch. A value of 0 makes UpdateCarrierDetails do nothing, so this must
        /// be set before Initialize for anything to load.
        /// </summary>
        public int CurrentCarrierId { get => _currentCarrierId; set => Set(ref _currentCarrierId, value); }
        private int _currentCarrierId;

        /// <summary>
        /// Written only by SetCurrentActionPlan. It can become null when the plan lookup for a
        /// mapped status returns nothing.
        /// </summary>
        public ActionPlanDTO CurrentPlan { get => _currentPlan; set => Set(ref _currentPlan, value); }
        private ActionPlanDTO _currentPlan;

        public string CurrentPlanTitle { get => _currentPlanTitle; set => Set(ref _currentPlanTitle, value); }
        private string _currentPlanTitle;

        /// <summary>
        /// Replaced as a whole by LoadGeoFences, which assigns an empty list on failure, so it does
        /// not become null through this class.
        /// </summary>
        public List<GeoFenceDTO> GeoFences { get => _geoFences; set => Set(ref _geoFences, value); }


        /// <summary>
        /// Replaced as a whole by SetupActionPlans, which always assigns a list, so it is never
        /// null after a load.
        /// </summary>
        public List<ActionPlanDTO> CarrierActionPlans { get => _carrierActionPlans; set => Set(ref _carrierActionPlans, value); }

        /// <summary>
        /// Setting a device also copies its Name into CurrentDeviceName, so the two stay in step.
        /// Callers pass a non-null device; CreateAlarm then reads CurrentDevice.Id for the alarm's
        /// device.
        /// </summary>
        public DeviceDTO CurrentDevice
        {
            get => _currentDevice;
            set
            {
                Set(ref _currentDevice, value);
                CurrentDeviceName = value.Name;
            }
        }

        public string CurrentDeviceName { get => _currentDeviceName; set => Set(ref _currentDeviceName, value); }
        /// <summary>
        /// Initialize sets this to true on every load, regardless of any earlier choice.
        /// </summary>
        public bool ShowUserPosition { get => _showUserPosition; set => Set(ref _showUserPosition, value); }
        /// <summary>
        /// Loaded from the same preference key that SaveGeofenceChanges writes. Changing the
        /// property alone is not persisted.
        /// </summary>
        public bool ShowGeofence { get => _showGeofence; set => Set(ref _showGeofence, value); }
        /// <summary>
        /// Set from the notation settings request in UpdateCarrierDetails, and false whenever that
        /// request gives no result.
        /// </summary>
        public bool ShowCustomerNotations { get => _showCustomerNotations; set => Set(ref _showCustomerNotations, value); }

        /// <summary>
        /// Timer interval used by the view. The unit is not given here.
        /// </summary>
        public readonly int TimerInterval = 1;


        /// <summary>
        /// The service comes from SimpleIoc.Default, so IBravanexService must be registered before
        /// this view model is constructed. No other state is set up here; Initialize does the
        /// loading.
        /// </summary>
        public CarrierProfileViewModel()
        {
            _service = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<IBravanexService>();
        }

        /// <summary>
        /// Replaces CarrierActionPlans with whatever GetCarrierActionPlans returns. That is an
        /// empty list when offline, when Id is not positive, or on failure, so old plans are
        /// dropped in those cases instead of kept.
        /// </summary>
        public async System.Threading.Tasks.Task SetupActionPlans()
        {
            CarrierActionPlans = await GetCarrierActionPlans();
        }

        /// <summary>
        /// Set from the CurrentActiveAlarm setter or from applied server data. Most alarm actions
        /// send ActiveAlarmId.GetValueOrDefault(), so a null id goes to the server as 0.
        /// </summary>
        public int? ActiveAlarmId { get => _activeAlarmId; set => Set(ref _activeAlarmId, value); }

        public int SelectedTabIndex { get; set; }

        public bool IsAlarmActive
        {
            get => _alarmActive;
            // The third argument to Set is false, so no broadcast message is sent. Set returns
            // true only when the value actually changes, so raising an alarm clears IsTraceActive
            // once, and lowering it leaves the trace flag alone.
            set { if (Set(ref _alarmActive, value, false)) { if (value) { IsTraceActive = false; } } }
        }

        /// <summary>
        /// The phone button shows once the alarm is accepted or self-managed, or whenever the alarm
        /// comes from one of the listed device types or is a drug test.
        /// </summary>
        public bool ShowPhoneButton =>
            CurrentActiveAlarm?.Status.Equals(LanroNor.Common.Enumerators.AlarmStatus.AlarmAccepted) == true ||
            CurrentActiveAlarm?.Status.Equals(LanroNor.Common.Enumerators.AlarmStatus.ManageSelf) == true ||
            CurrentActiveAlarm?.Device?.DeviceType.Equals(DeviceType.Alcohol) == true ||
            CurrentActiveAlarm?.Device?.DeviceType.Equals(DeviceType.AlcoholSwedbit) == true ||
            CurrentActiveAlarm?.Device?.DeviceType.Equals(DeviceType.Breathalyzer) == true ||
            CurrentActiveAlarm?.Device?.DeviceType.Equals(DeviceType.PulseDrugScreen) == true ||
            CurrentActiveAlarm?.Device?.DeviceType.Equals(DeviceType.Button) == true ||
            CurrentActiveAlarm?.Device?.DeviceType.Equals(DeviceType.FingerPrint) == true ||
            CurrentActiveAlarm?.Device?.DeviceType.Equals(DeviceType.ConPatchRespiratoryCapnography) == true ||
            CurrentActiveAlarm?.Type.Equals(AlarmType.DrugTest) == true;

        /// <summary>
        /// Force-locate is offered only for GPS tags or breathalyzers, which SendForceLocate
        /// handles differently.
        /// </summary>
        public bool ShowForceLocateButton => Devices?.Any(a => 
            a.DeviceType == DeviceType.Keruve || a.DeviceType == DeviceType.Breathalyzer) == true;

        public string ActiveAlarmTitle
        {
            get
            {
                // The display description is a format string. Drug tests insert the creator's
                // name; other types insert the carrier name and then the current user's name.
                var format = CurrentActiveAlarm?.Type.GetDisplayDescription() ?? CommonLoadingText;
                return CurrentActiveAlarm?.Type == AlarmType.DrugTest
                    ? string.Format(format, CurrentActiveAlarm.CreatedByName)
                    : string.Format(format, CurrentActiveAlarm?.CarrierName, CurrentUser.UserName);
            }
        }

        /// <summary>
        /// Together with IsAlarmActive, this controls whether GetCarriersLatestPosition polls at
        /// all. It is set by trace loads and cleared when an alarm becomes active or a trace ends.
        /// </summary>
        public bool IsTraceActive { get => _traceActive; set => Set(ref _traceActive, value); }
        /// <summary>
        /// Null or 0 both mean no trace to UpdateActiveTrace. EndCarrierTrace sends
        /// GetValueOrDefault(), so a missing id is sent as 0.
        /// </summary>
        public int? ActiveTraceId { get => _activeTraceId; set => Set(ref _activeTraceId, value); }
        public DateTime? AlarmStarted
        {
            get => _alarmStarted;
            set
            {
                Set(ref _alarmStarted, value);
                // The leading space separates the value from its label in the view. A null date
                // gives just " ".
                AlarmStartedText = " " + value;
            }
        }

        public string AlarmStartedText { get => _alarmStartedText; set => Set(ref _alarmStartedText, value); }

        /// <summary>
        /// Like AlarmStarted, this keeps a display string with a leading space. The concatenation
        /// formats the date with the current culture's default DateTime text, and a null date gives
        /// just a space.
        /// </summary>
        public DateTime? TraceStarted { get => _traceStarted; set { Set(ref _traceStarted, value); TraceStartedTime = " " + value; } }
        public string TraceReason { get => _traceReason; set => Set(ref _traceReason, value); }
        public string AlarmStatusText { get => _alarmStatusText; set => Set(ref _alarmStatusText, value); }
        public string TraceStartedTime { get => _traceStartedTime; set => Set(ref _traceStartedTime, value); }
        public string LastPositionTime { get => _lastPositionTime; set => Set(ref _lastPositionTime, value); }
        public string CommentValidationErrorMessage { get => _commentValidationErrorMessage; set => Set(ref _commentValidationErrorMessage, value); }
        /// <summary>
        /// Bindable copies of the start-trace inputs. StartCarrierTrace and ValidateInputFields
        /// take their own arguments and do not read these two properties.
        /// </summary>
        public TraceReasonType Motive { get => _motive; set => Set(ref _motive, value); }
        public string MotiveComment { get => _motiveComment; set => Set(ref _motiveComment, value); }
        /// <summary>
        /// AdditionalInfo, HealthCondition, IsConsenting and IsContactAccepted are the inputs that
        /// SendAtCarrier packs into its arrival request.
        /// </summary>
        public string AdditionalInfo { get => _additionalInfo; set => Set(ref _additionalInfo, value); }
        public CarrierHealthCondition HealthCondition { get => _healthCondition; set => Set(ref _healthCondition, value); }
        public bool IsConsenting { get => _isConsenting; set => Set(ref _isConsenting, value); }
        public bool IsContactAccepted { get => _isContactAccepted; set => Set(ref _isContactAccepted, value); }
        /// <summary>
        /// AlarmEndedType and IsReturnedHome are the inputs that SendEndAlarm packs into its end
        /// request.
        /// </summary>
        public AlarmEndedType AlarmEndedType { get => _alarmEndedType; set => Set(ref _alarmEndedType, value); }
        public bool IsReturnedHome { get => _isReturnedHome; set => Set(ref _isReturnedHome, value); }

        /// <summary>
        /// activeAlarmId defaults to 0, which means no alarm. The error message is cleared first,
        /// so a message from an earlier screen does not survive a reload.
        /// </summary>
        public async Task Initialize(int activeAlarmId = 0)
        {
            GeneralErrorMessage = string.Empty;
            // Connectivity is checked once, at the start. A connection lost partway through shows
            // up only as failures from the individual service calls.
            if (CrossConnectivity.Current.IsConnected)
            {
                // Only the modal message text is set here. The flag that Initialize actually
                // toggles is the non-modal IsLoading below.
                ModalLoadingMessage = CommonLoadingText;
                // Both preferences are read through the service under fixed keys.
                // SaveGeofenceChanges and SaveSatelliteMapViewChanges write the same keys.
                ShowGeofence = _service.GetSharedPreference<bool>("ShowGeofenceKey");
                EnableSatelliteView = _service.GetSharedPreference<bool>("SatelliteMapViewKey");
                // Written to the field directly, so no change notification is raised.
                // UpdateCarrierDetails compares the server's id with this field, and 0 means no
                // alarm was given.
                _activeAlarmId = activeAlarmId;
                ShowUserPosition = true;
                // IsLoading is set before the lists are reset and the loads begin, and it is
                // cleared after the device is picked.
                IsLoading = true;
                MyDepartmentUsers = new List<UserDTO>();
                NearbyDepartmentUsers = new List<UserDTO>();
                OtherDepartmentUsers = new List<UserDTO>();
                // Carrier details must load first: the three calls below read Id and
                // ActiveAlarmId, which this refresh sets.
                await UpdateCarrierDetails();
                // The three loads run concurrently and write separate properties: the forward-user
                // lists, GeoFences and CarrierActionPlans. The forward list is skipped inside its
                // own method when there is no ActiveAlarmId.
                await Task.WhenAll(GetForwardAlarmUserList(), LoadGeoFences(), SetupActionPlans());

                // One device becomes the current device. With several, the one with Speaker
                // consent wins, otherwise the first. With no devices CurrentDevice is left as it
                // was, because its setter reads value.Name.
                if (Devices.Count() == 1)
                {
                    CurrentDevice = Devices.FirstOrDefault();
                }
                else if (Devices.Count > 1)
                {
                    // Find returns the first device with Speaker consent, or null. With two
                    // speaker devices, the earlier one is chosen. For example, devices [A: no
                    // consent, B: Speaker] select B, and [A, C] with no speaker select A.
                    var speaker = Devices.Find(d => d.ConsentType == ConsentType.Speaker);

                    CurrentDevice = speaker ??
                                    Devices.FirstOrDefault();
                }

                // IsLoading is cleared only on this path. The offline branch below never sets it,
                // so it does not need clearing there.
                IsLoading = false;
            }
            else
            {
                // Offline, nothing is loaded and the previous carrier state stays on screen with
                // the not-connected message.
                GeneralErrorMessage = NotConnectedErrorMessage;
            }
        }

        /// <summary>
        /// Only persists the choice. ShowGeofence itself is not changed here, so callers update the
        /// property separately.
        /// </summary>
        public void SaveGeofenceChanges(bool geofenceStatus)
        {
            _service.SaveSharedPreference<bool>("ShowGeofenceKey", geofenceStatus);
        }

        /// <summary>
        /// Persists the satellite choice under the key that Initialize reads. EnableSatelliteView
        /// is not touched.
        /// </summary>
        public void SaveSatelliteMapViewChanges(bool SatelliteMapView)
        {
            _service.SaveSharedPreference("SatelliteMapViewKey", SatelliteMapView);
        }

        /// <summary>
        /// Passing AlarmEnded as true stops the local alarm id from overriding the server's. Most
        /// state-changing actions call this afterwards to resync the screen with the server.
        /// </summary>
        public async Task UpdateCarrierDetails(bool AlarmEnded = false)
        {
            try
            {
                // With no carrier selected (id 0), nothing is fetched and the state stays as it
                // was.
                if (CurrentCarrierId != 0)
                {
                    // Both requests start before either is awaited, so carrier details and
                    // notation settings load in parallel. WhenAll then waits for both before any
                    // result is read.
                    var taskCarrier = _service.GetCarrierDetailsAsync(CurrentCarrierId);
                    var taskNotation = _service.GetCustomerNotationSettingsAsync(CurrentCarrierId, CurrentUser);
                    await Task.WhenAll(taskCarrier, taskNotation);

                    // Customer notations are hidden when that call returns no result.
                    ShowCustomerNotations = taskNotation.Result?.Result ?? false;

                    var response = taskCarrier.Result;

                    // An unauthorized response goes to the second branch and a null response to
                    // the last one. Any other response, with or without an error, enters this
                    // block.
                    if (response != null && response.Error?.ErrorCode != UnauthorizedText)
                    {
                        //Arrived at carrier and other alarm actions will give us an alarmId.Response doesn't always give us this.
                        if (_activeAlarmId != null && _activeAlarmId != 0 && response.Result?.ActiveAlarmId != null && response.Result.ActiveAlarmId != _activeAlarmId && AlarmEnded == false)
                        {
                            // Worked example: Initialize stored 42, the server reports 40, and
                            // AlarmEnded is false, so the result is changed to 42 before it is
                            // applied. If the server reports null for the id, this branch is
                            // skipped and the local value is not restored.
                            response.Result.ActiveAlarmId = _activeAlarmId;
                        }

                        // The result is applied only when there is no error object at all. A
                        // response that carries both a result and an error leaves the old state
                        // and shows the not-connected text.
                        if (response.Error == null)
                        {
                            this.UpdateFrom(response.Result);
                            // HasData is set before the trace and alarm loads, so it is already
                            // true while those are in flight.
                            HasData = true;
                            // These run only after the result is applied, because they read
                            // ActiveTraceId and ActiveAlarmId. They run in parallel and set
                            // separate properties, apart from IsAlarmActive, whose setter can
                            // clear IsTraceActive.
                            await Task.WhenAll(UpdateActiveTrace(), UpdateActiveAlarm());
                        }
                        else
                        {
                            HasData = false;
                            //Shows map with dots, still gives the user the important alarm controls.
                            GeneralErrorMessage = NotConnectedErrorMessage;
                        }
                    }
                    else if (response?.Error?.ErrorCode == UnauthorizedText)
                    {
                        // Only the flag is set here. HasData and GeneralErrorMessage keep the
                        // values they had.
                        Unauthorized = true;
                    }
                    else
                    {
                        // Covers a null response. The map keeps whatever carrier data it already
                        // had, but HasData reports that none is current.
                        HasData = false;
                        GeneralErrorMessage = NotConnectedErrorMessage;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. HasData and the messages keep whatever they held before.
                Debug.WriteLine(ex);
            }
        }

        /// <summary>
        /// GetCarriersLatestPosition writes this property and compares its UpdatedTime with each
        /// poll to decide whether to broadcast.
        /// </summary>
        public CarrierPositionInformationModel LatestPositionInformation
        {
            get => _latestPositionInformation;
            set
            {
                Set(ref _latestPositionInformation, value);
                // The first position's date is shown. No positions gives " ".
                var positionTime = _latestPositionInformation?.Positions?.FirstOrDefault()?.Date;
                LastPositionTime = " " + positionTime;
            }
        }

        public TraceDTO ActiveTrace
        {
            get => _activeTrace;
            set
            {
                // Assigning null is ignored, so the previous trace and its derived texts stay.
                // Callers that clear a trace also reset IsTraceActive and ActiveTraceId
                // themselves.
                if (value != null)
                {
                    Set(ref _activeTrace, value);
                    // Setting TraceStarted also refreshes TraceStartedTime, and ActiveTraceId
                    // follows the trace's own id, so all three are in step after one assignment.
                    TraceStarted = value.StartDate;
                    ActiveTraceId = value.Id;
                    // The reason text depends on the type. ActionPlan and LifaAndHealthRisk use
                    // translated labels, and any other type uses the trace's free-text
                    // OtherReason, which gives just a space when it is null.
                    if (ActiveTrace.ReasonType.Equals(TraceReasonType.ActionPlan))
                    {
                        TraceReason = " " + AccordingToHandlingPlan;
                    }
                    else if (ActiveTrace.ReasonType.Equals(TraceReasonType.LifaAndHealthRisk))
                    {
                        TraceReason = " " + HealthRisk;
                    }
                    else
                    {
                        TraceReason = " " + ActiveTrace.OtherReason;
                    }
                }
            }
        }

        public AlarmDTO CurrentActiveAlarm
        {
            get => _activeAlarm;
            set
            {
                // Assigning null is ignored, so clearing an alarm leaves the old object in place.
                // Only IsAlarmActive set to false marks it as gone.
                if (value != null)
                {
                    Set(ref _activeAlarm, value);
                    // The status enum is passed through the constants' status translator and then
                    // through Translator, giving display text with the same leading space as the
                    // other derived strings.
                    AlarmStatusText = " " + Translator.GetString(ApplicationConstants.AlarmStatusTranslator.GetTranslatedStatus(value.Status));
                    ActiveAlarmId = value.Id;
                    AlarmStarted = value.CreatedDate;
                    // The status shown is this alarm's own user event. If no UserAlarms entry
                    // matches the alarm id, it defaults to Accepted.
                    AlarmStatus = value.UserAlarms.Find(a => a.AlarmId == value.Id)?.Type ?? AlarmEventType.AlarmAccepted;
                    // Always true here. When the flag was false before, IsAlarmActive's setter
                    // also clears IsTraceActive, so loading an alarm ends the trace display.
                    IsAlarmActive = true;
                }
            }
        }
        /// <summary>
        /// async void so it can be fired from a timer without awaiting. Every exception is caught
        /// and logged here, because a caller cannot observe it. It polls only while a trace or an
        /// alarm is active.
        /// </summary>
        public async void GetCarriersLatestPosition(bool initMap)
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    if (IsTraceActive || IsAlarmActive)
                    {
                        // Uses Id, not CurrentCarrierId, and sends the current user along with the
                        // request.
                        var response = await _service.GetCurrentCarrierLocationInformation(Id, CurrentUser);
                        if (response.Result != null)
                        {
                            //If it's initialization then it does not matter that the updated time is the same as it won't be called multiple times.
                            if (initMap)
                            {
                                // On map initialisation, the position is stored and broadcast
                                // without comparing timestamps. The map therefore gets its first
                                // dots even when UpdatedTime equals the stored value.
                                LatestPositionInformation = response.Result;
                                Messenger.Default.Send(new PositionReceivedMessage
                                { Positions = response.Result.Positions });
                            }
                            else
                            {
                                // A polled position is pushed only when its UpdatedTime differs
                                // from the stored one, so repeated polls with no new fix send no
                                // PositionReceivedMessage. A null stored value counts as changed.
                                if (LatestPositionInformation?.UpdatedTime?.Equals(response.Result.UpdatedTime) != true)
                                {
                                    LatestPositionInformation = response.Result;
                                    Messenger.Default.Send(new PositionReceivedMessage
                                    { Positions = response.Result.Positions });
                                }
                                //Else nothing changed.
                            }
                        }

                        // The unauthorized check runs separately from the result check, so it also
                        // applies when a result was present.
                        if (response?.Error?.ErrorCode == UnauthorizedText)
                        {
                            Unauthorized = true;
                        }
                    }
                }
                else
                {
                    // Offline is reported even when nothing is being tracked, because the
                    // connectivity check comes before the trace and alarm check.
                    GeneralErrorMessage = NotConnectedErrorMessage;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
        }

        /// <summary>
        /// This user's event on the active alarm, set from CurrentActiveAlarm. SendAlarmHandled and
        /// SendAtCarrier read it after a refresh to tell that the server already recorded their
        /// step.
        /// </summary>
        public AlarmEventType AlarmStatus { get => _alarmStatus; set => Set(ref _alarmStatus, value); }

        private AlarmEventType _alarmStatus;

        /// <summary>
        /// Guarded by Id &gt; 0, so a carrier must have been loaded. The accept request is sent for
        /// ActiveAlarmId, or 0 when none is set.
        /// </summary>
        public async Task SendAcceptAlarm()
        {
            GeneralErrorMessage = string.Empty;
            if (CrossConnectivity.Current.IsConnected)
            {
                if (Id > 0)
                {
                    ModalLoadingMessage = AcceptAlarmLoadingText;
                    // ModalIsLoading is turned off after every server outcome below. The two early
                    // exits never turned it on, so they do not need to clear it.
                    ModalIsLoading = true;
                    var response = await _service.AcceptAlarm(ActiveAlarmId.GetValueOrDefault(), CurrentUser);
                    if (response.Result)
                    {
                        var success = response.Result;
                        // The refresh runs before RemoveDeclinedAlarm, so the id passed there is
                        // the alarm that the server reports after accepting.
                        await UpdateCarrierDetails();
                        // The accepted alarm is removed from the declined set, so it is no longer
                        // treated as declined.
                        RemoveDeclinedAlarm(CurrentActiveAlarm.Id);
                        // AlarmAcceptedMessage goes out only after the refresh and the
                        // declined-set update, so listeners see the post-accept state.
                        Messenger.Default.Send(new AlarmAcceptedMessage());
                    }
                    else if (response?.Error?.ErrorCode == UnauthorizedText)
                    {
                        Unauthorized = true;
                    }
                    else
                    {
                        // The error text is the server's message if it has one. Otherwise the
                        // error code is parsed as an integer and mapped to a friendly name; for
                        // example, a null message with code "12" shows GetFriendlyName(12).
                        GeneralErrorMessage = response.Error.ErrorMessage ?? ApplicationConstants.BravanexErrorCodes.GetFriendlyName(int.Parse(response.Error.ErrorCode));
                    }

                    ModalIsLoading = false;
                }
                else
                {
                    // A fixed English text, unlike the translated messages used elsewhere in this
                    // method.
                    GeneralErrorMessage = "Could not accept alarm";
                }
            }
            else
            {
                GeneralErrorMessage = NotConnectedErrorMessage;
            }
        }

        /// <summary>
        /// bringInCarrier, exceptionFromPlan and motivateException go straight to the service. The
        /// defaults send false, false and an empty motivation. There is no Id &gt; 0 guard here,
        /// unlike accepting or declining.
        /// </summary>
        public async Task SendAlarmHandled(bool bringInCarrier = false, bool exceptionFromPlan = false, string motivateException = "")
        {
            GeneralErrorMessage = string.Empty;
            if (CrossConnectivity.Current.IsConnected)
            {
                ModalLoadingMessage = HandleAlarmLoadingText;
                ModalIsLoading = true;
                // The alarm handled is ActiveAlarmId, or 0 when it is null.
                var response = await _service.HandleAlarm(ActiveAlarmId.GetValueOrDefault(), CurrentUser, bringInCarrier, exceptionFromPlan, motivateException);
                // Refresh before reading the result, so the AlarmStatus check below sees the
                // server's state. An alarm the server already records as Handled is then reported
                // as handled, not as an error.
                await UpdateCarrierDetails();
                if (response.Result)
                {
                    // A true result broadcasts AlarmHandledMessage whatever AlarmStatus the
                    // refresh produced.
                    Messenger.Default.Send(new AlarmHandledMessage());
                }
                else if (response?.Error?.ErrorCode == UnauthorizedText)
                {
                    Unauthorized = true;
                }
                else if (AlarmStatus.Equals(AlarmEventType.AlarmHandled))
                {
                    Messenger.Default.Send(new AlarmHandledMessage());
                }
                else
                {
                    // Reached only when the server refused and the refreshed status is not
                    // AlarmHandled. It uses the same message-or-code rule as the other actions.
                    GeneralErrorMessage = response.Error.ErrorMessage ?? ApplicationConstants.BravanexErrorCodes.GetFriendlyName(int.Parse(response.Error.ErrorCode));
                }

                // The modal stays up through both the handle request and the refresh, then closes
                // here in every branch.
                ModalIsLoading = false;
            }
            else
            {
                GeneralErrorMessage = NotConnectedErrorMessage;
            }
        }

        /// <summary>
        /// No ModalLoadingMessage is set before the modal shows, so the text from the previous
        /// action stays in place.
        /// </summary>
        public async Task SendAtCarrier()
        {
            GeneralErrorMessage = string.Empty;
            if (CrossConnectivity.Current.IsConnected)
            {
                ModalIsLoading = true;
                // A null AdditionalInfo is sent as an empty string. The consent, contact and
                // condition fields are sent as they are bound, and the handling user is the
                // current user.
                var arrivedAtCarrierDTO = new ArrivedAtCarrierDTO()
                {
                    HandlingUserId = CurrentUser.Id,
                    AlarmId = ActiveAlarmId.GetValueOrDefault(),
                    AdditionalInfo = AdditionalInfo ?? string.Empty,
                    IsConsenting = IsConsenting,
                    IsContactAccepted = IsContactAccepted,
                    Condition = HealthCondition
                };
                var response = await _service.ArrivedAtCarrier(arrivedAtCarrierDTO, CurrentUser);
                // Same pattern as handling: refresh first, and treat a refused call as success if
                // the alarm already shows AtCarrier.
                await UpdateCarrierDetails();
                if (response.Result)
                {
                    // A true result broadcasts AlarmArrivedAtCarrierMessage, after the refresh has
                    // already run.
                    Messenger.Default.Send(new AlarmArrivedAtCarrierMessage());
                }
                else if (response?.Error?.ErrorCode == UnauthorizedText)
                {
                    Unauthorized = true;
                }
                else if (AlarmStatus.Equals(AlarmEventType.ArrivedAtCarrier))
                {
                    Messenger.Default.Send(new AlarmArrivedAtCarrierMessage());
                }
                else
                {
                    GeneralErrorMessage = response.Error.ErrorMessage ?? ApplicationConstants.BravanexErrorCodes.GetFriendlyName(int.Parse(response.Error.ErrorCode));
                }

                ModalIsLoading = false;
            }
            else
            {
                GeneralErrorMessage = NotConnectedErrorMessage;
            }
        }

        /// <summary>
        /// Success requires a Result of exactly true. Because every check uses ?., a null response
        /// ends in the last branch with CouldNotEndAlarmErrorMessage.
        /// </summary>
        public async Task SendEndAlarm()
        {
            GeneralErrorMessage = string.Empty;

            if (CrossConnectivity.Current.IsConnected)
            {
                ModalLoadingMessage = EndAlarmLoadingText;
                ModalIsLoading = true;
                // The request carries the current user as handler, ActiveAlarmId (or 0), and the
                // bound IsReturnedHome and AlarmEndedType.
                var endAlarmDTO = new EndAlarmDTO
                {
                    HandlingUserId = CurrentUser.Id,
                    AlarmId = ActiveAlarmId.GetValueOrDefault(),
                    IsReturnedHome = IsReturnedHome,
                    Type = AlarmEndedType
                };
                var response = await _service.EndAlarm(endAlarmDTO, CurrentUser);
                if (response?.Result == true)
                {
                    // Clear the alarm flag before refreshing, and pass true so the refresh does
                    // not put the ended alarm's id back from the local field.
                    IsAlarmActive = false;
                    await UpdateCarrierDetails(true);
                    // AlarmEndedMessage goes out after the refresh, so listeners see the post-end
                    // state, with IsAlarmActive already false.
                    Messenger.Default.Send(new AlarmEndedMessage());
                }
                else if (response?.Error?.ErrorCode == UnauthorizedText)
                {
                    Unauthorized = true;
                }
                else if (response?.Error != null)
                {
                    // Reached when the server returned an error that is not unauthorized, using
                    // the usual message-or-code text.
                    GeneralErrorMessage = response.Error.ErrorMessage ?? ApplicationConstants.BravanexErrorCodes.GetFriendlyName(int.Parse(response.Error.ErrorCode));
                }
                else
                {
                    // Reached when there is neither a true result nor an error object, including a
                    // null response.
                    GeneralErrorMessage = CouldNotEndAlarmErrorMessage;
                }

                ModalIsLoading = false;
            }
            else
            {
                GeneralErrorMessage = NotConnectedErrorMessage;
            }
        }

        /// <summary>
        /// traceReasonType and otherReason go both inside the DTO and as separate arguments to the
        /// service call.
        /// </summary>
        public async Task CreateAlarm(TraceReasonType traceReasonType, string otherReason = "")
        {
            GeneralErrorMessage = string.Empty;
            if (CrossConnectivity.Current.IsConnected)
            {
                if (Id > 0)
                {
                    ModalLoadingMessage = CreateAlarmLoadingText;
                    ModalIsLoading = true;
                    // One timestamp is reused for Date, CreatedDate and UpdatedDate so they match
                    // exactly. It is local time from DateTime.Now.
                    var datetime = DateTime.Now;
                    // Manual alarms created here are always of type DrugTest and use the current
                    // device, so CurrentDevice must be set.
                    var alarm = new AlarmStartDTO
                    {
                        OtherReason = otherReason,
                        ReasonType = traceReasonType,
                        CarrierId = Id,
                        Date = datetime,
                        MessageId = Guid.NewGuid(),
                        DeviceId = CurrentDevice.Id,
                        CreatedById = CurrentUser.Id,
                        UpdatedById = CurrentUser.Id,
                        CreatedDate = datetime,
                        UpdatedDate = datetime,
                        Type = AlarmType.DrugTest
                    };
                    // Each call builds a new MessageId with Guid.NewGuid(), so a repeated call is
                    // a separate message to the server.
                    var response = await _service.CreateAlarm(alarm, CurrentUser, traceReasonType, otherReason);
                    if (response?.Result == true)
                    {
                        // The refresh sets ActiveAlarmId from the server, and the forward list
                        // that follows is loaded for that id.
                        await UpdateCarrierDetails();
                        // The forward list depends on ActiveAlarmId, which the refresh just set.
                        await GetForwardAlarmUserList();
                        // CurrentActiveAlarm can still be null if no alarm has been loaded, and
                        // then no AlarmCreatedMessage is sent even though creation succeeded.
                        // Because the alarm setter ignores null, a non-null value here can also be
                        // an older alarm object.
                        if (CurrentActiveAlarm != null)
                        {
                            Messenger.Default.Send(new AlarmCreatedMessage { Alarm = CurrentActiveAlarm });
                        }
                    }
                    else if (response?.Error?.ErrorCode == UnauthorizedText)
                    {
                        Unauthorized = true;
                    }
                    else
                    {
                        // Within this class, only this branch sets GeneralErrorTitle, and nothing
                        // here resets it on later successes.
                        GeneralErrorTitle = UnhandledException;

                        // A failure with no error object shows CouldntSendInformation. With an
                        // error object, it uses the server message or the friendly name of the
                        // parsed code.
                        GeneralErrorMessage =
                            response?.Error == null 
                            ? CouldntSendInformation 
                            : response?.Error?.ErrorMessage ?? ApplicationConstants.BravanexErrorCodes.GetFriendlyName(int.Parse(response?.Error?.ErrorCode));
                    }

                    ModalIsLoading = false;
                }
                else
                {
                    // A fixed English text, shown when no carrier id is loaded.
                    GeneralErrorMessage = "Could not create alarm";
                }
            }
            else
            {
                GeneralErrorMessage = NotConnectedErrorMessage;
            }
        }

        /// <summary>
        /// Unlike accepting, the alarm to decline is passed in rather than taken from
        /// ActiveAlarmId. Only a Result of exactly true counts as success.
        /// </summary>
        public async Task DeclineAlarm(int alarmId)
        {
            GeneralErrorMessage = string.Empty;
            if (CrossConnectivity.Current.IsConnected)
            {
                if (Id > 0)
                {
                    ModalLoadingMessage = DeclineAlarmLoadingText;
                    ModalIsLoading = true;
                    var response = await _service.DeclineAlarm(alarmId, CurrentUser);
                    if (response?.Result == true)
                    {
                        await UpdateCarrierDetails();
                        // Uses the alarm's id after the refresh, which can differ from alarmId if
                        // the server has moved on.
                        AddDeclinedAlarm(CurrentActiveAlarm.Id);
                        // AlarmDeclinedMessage is sent after the refresh and after the id is added
                        // to the declined set.
                        Messenger.Default.Send(new AlarmDeclinedMessage());
                    }
                    else if (response?.Error?.ErrorCode == UnauthorizedText)
                    {
                        Unauthorized = true;
                    }
                    else
                    {
                        // The server's message is shown if present, otherwise the friendly name
                        // for the parsed error code.
                        GeneralErrorMessage = response.Error.ErrorMessage ?? ApplicationConstants.BravanexErrorCodes.GetFriendlyName(int.Parse(response.Error.ErrorCode));
                    }

                    ModalIsLoading = false;
                }
                else
                {
                    GeneralErrorMessage = "Could not decline alarm";
                }
            }
            else
            {
                GeneralErrorMessage = NotConnectedErrorMessage;
            }
        }

        /// <summary>
        /// ActiveTraceId null is sent as 0. No Id &gt; 0 guard is applied before the request.
        /// </summary>
        public async Task EndCarrierTrace()
        {
            GeneralErrorMessage = string.Empty;
            if (CrossConnectivity.Current.IsConnected)
            {
                ModalLoadingMessage = EndTraceLoadingText;
                ModalIsLoading = true;
                var response = await _service.EndCarrierTrace(ActiveTraceId.GetValueOrDefault(), CurrentUser);
                // A null response counts as success here (?? true), so the trace is cleared
                // locally and EndTraceMessage is still sent.
                if (response?.Result ?? true)
                {
                    // The flag and id are cleared here because ActiveTrace ignores null. The old
                    // trace object stays, so TraceStartedTime and TraceReason still hold the last
                    // trace's text.
                    IsTraceActive = false;
                    ActiveTrace = null;
                    ActiveTraceId = null;
                    // EndTraceMessage is sent on local success without a refresh, unlike the
                    // failure branch below.
                    Messenger.Default.Send(new EndTraceMessage());
                }
                else if (response?.Error?.ErrorCode == UnauthorizedText)
                {
                    Unauthorized = true;
                }
                else
                {
                    // On failure, refresh from the server. If the trace turns out to be ended
                    // anyway, the caller still gets EndTraceMessage instead of an error.
                    await UpdateCarrierDetails();
                    if (!IsTraceActive)
                    {
                        Messenger.Default.Send(new EndTraceMessage());
                    }
                    else
                    {
                        // Reached only when the refreshed state still shows an active trace. It
                        // uses the server's message or the friendly name of the code.
                        GeneralErrorMessage = response.Error.ErrorMessage ?? ApplicationConstants.BravanexErrorCodes.GetFriendlyName(int.Parse(response.Error.ErrorCode));
                    }
                }
                // The modal closes after every server outcome, including the refresh in the
                // failure branch.
                ModalIsLoading = false;
            }
            else
            {
                GeneralErrorMessage = NotConnectedErrorMessage;
            }
        }


        public async Task StartCarrierTrace(TraceReasonType motive, string motiveComment)
        {
            // Validation runs before any connectivity check. A validation message is copied into
            // GeneralErrorMessage and no request is made.
            ValidateInputFields(motive, motiveComment);
            if (string.IsNullOrEmpty(CommentValidationErrorMessage))
            {
                GeneralErrorMessage = string.Empty;
                if (CrossConnectivity.Current.IsConnected)
                {
                    if (Id > 0)
                    {
                        ModalLoadingMessage = StartTraceLoadingText;
                        ModalIsLoading = true;
                        // Sends the method's arguments, not the bound Motive and MotiveComment,
                        // together with Id and the current user.
                        var response = await _service.StartCarrierTrace(Id, CurrentUser, motive, motiveComment);
                        if (response?.Result != null)
                        {
                            // ActiveTrace is set before IsTraceActive, so TraceStarted,
                            // ActiveTraceId and TraceReason are already filled when the flag
                            // changes.
                            ActiveTrace = response.Result;
                            IsTraceActive = true;
                            // The poll interval comes from the server's trace, not from local
                            // input.
                            Messenger.Default.Send(new TraceMessage { IsActive = true, Interval = response.Result.Interval });
                        }
                        else if (response?.Error?.ErrorCode == UnauthorizedText)
                        {
                            Unauthorized = true;
                        }
                        else
                        {
                            // The start call did not return a trace. After a refresh, an already
                            // active trace is still announced with its own interval, and only
                            // otherwise is the error shown.
                            await UpdateCarrierDetails();
                            if (IsTraceActive)
                            {
                                // Uses the interval of the trace that the refresh loaded, which
                                // may differ from any interval the caller expected.
                                Messenger.Default.Send(new TraceMessage { IsActive = true, Interval = ActiveTrace.Interval });
                            }
                            else
                            {
                                GeneralErrorMessage = response.Error.ErrorMessage ?? ApplicationConstants.BravanexErrorCodes.GetFriendlyName(int.Parse(response.Error.ErrorCode));
                            }
                        }

                        // Among the action methods here, only this one clears ModalLoadingMessage
                        // afterwards; the others leave their text in place.
                        ModalLoadingMessage = string.Empty;
                        ModalIsLoading = false;
                    }
                    else
                    {
                        // A fixed English text, shown when no carrier id is loaded.
                        GeneralErrorMessage = "Could not start trace";
                    }
                }
                else
                {
                    GeneralErrorMessage = NotConnectedErrorMessage;
                }
            }
            else
            {
                // The validation text is copied into the general error, so the dialog and the
                // general message show the same reason.
                GeneralErrorMessage = CommentValidationErrorMessage;
            }
        }

        /// <summary>
        /// Only the Other motive needs a comment. Count() counts the string's UTF-16 chars, and
        /// spaces count too. Examples: null or "" gives MissingComment, "abcd" (4) gives
        /// CommentToShort, and "abcde" or five spaces (5) pass.
        /// </summary>
        private void ValidateInputFields(TraceReasonType motive, string motiveComment)
        {
            if (motive == TraceReasonType.Other)
            {
                if (string.IsNullOrEmpty(motiveComment))
                {
                    CommentValidationErrorMessage = MissingComment;
                }
                else if (motiveComment.Count() < 5)
                {
                    CommentValidationErrorMessage = CommentToShort;
                }
                else
                {
                    CommentValidationErrorMessage = string.Empty;
                }
            }
            else
            {
                CommentValidationErrorMessage = string.Empty;
            }
        }

        /// <summary>
        /// Called from UpdateCarrierDetails after the server result is applied, in parallel with
        /// UpdateActiveAlarm.
        /// </summary>
        private async Task UpdateActiveTrace()
        {
            // An id of 0 is treated as no trace, the same as null.
            if (ActiveTraceId != null && ActiveTraceId != 0)
            {
                // An error-free response is applied. A null Result there would be ignored by the
                // ActiveTrace setter, while IsTraceActive still becomes true.
                var response = await _service.GetTraceById(ActiveTraceId.Value, CurrentUser);
                if (response.Error == null)
                {
                    ActiveTrace = response.Result;
                    IsTraceActive = true;
                }
                else if (response?.Error?.ErrorCode == UnauthorizedText)
                {
                    // On any other error, the previous trace and flag are kept unchanged.
                    Unauthorized = true;
                }
            }
            else
            {
                // This null assignment does nothing in the setter. The false flag is what ends the
                // trace state.
                ActiveTrace = null;
                IsTraceActive = false;
            }
        }

        private async Task UpdateActiveAlarm()
        {
            // An id of 0 is treated as no alarm, the same as null.
            if (ActiveAlarmId != null && ActiveAlarmId != 0)
            {
                // GetAlarm returns null when offline, when Id is not positive, or when the
                // response has no result, and each of those keeps the old alarm.
                var selectedAlarm = await GetAlarm(ActiveAlarmId.Value);
                // If the fetch fails or returns nothing, the previous alarm is kept instead of
                // being cleared.
                if (selectedAlarm != null)
                {
                    CurrentActiveAlarm = selectedAlarm;
                }
            }
            else
            {
                CurrentActiveAlarm = null;
                //Unmarks the active alarm when the user has zoomed in or changed between carriers.
                IsAlarmActive = false;
            }
        }

        /// <summary>
        /// Returns the alarm, or null when offline, when Id is not positive, or when the response
        /// has no result; only the offline case sets an error. Because it clears
        /// GeneralErrorMessage, a refresh clears an earlier message, so the action methods set
        /// their errors after refreshing.
        /// </summary>
        public async Task<AlarmDTO> GetAlarm(int alarmId)
        {
            GeneralErrorMessage = string.Empty;
            if (CrossConnectivity.Current.IsConnected)
            {
                if (Id > 0)
                {
                    return (await _service.GetAlarm(alarmId, CurrentUser))?.Result;
                }
            }
            else
            {
                GeneralErrorMessage = NotConnectedErrorMessage;
            }

            return null;
        }

        /// <summary>
        /// Always returns a list, never null: an empty one when offline, when Id is not positive,
        /// or when the service gives no result.
        /// </summary>
        public async Task<List<ActionPlanDTO>> GetCarrierActionPlans()
        {
            GeneralErrorMessage = string.Empty;
            var actionPlanList = new List<ActionPlanDTO>();
            if (CrossConnectivity.Current.IsConnected)
            {
                if (Id > 0)
                {
                    var apiResponse = await _service.GetCarrierActionPlansAsync(Id, CurrentUser);
                    if (apiResponse?.Result != null)
                    {
                        actionPlanList = apiResponse.Result;
                    }

                    // The unauthorized check runs independently of the result check, and the list
                    // returned is then the empty default.
                    if (apiResponse?.Error?.ErrorCode == UnauthorizedText)
                    {
                        Unauthorized = true;
                    }
                }
            }
            else
            {
                GeneralErrorMessage = NotConnectedErrorMessage;
            }

            return actionPlanList;
        }

        /// <summary>
        /// Picks the plan title and plan from the alarm type and its status. Created and both
        /// generated statuses share the Received plan, Accepted maps to the Accepted plan, and
        /// ManageSelf to the ManageYourself plan. Other statuses leave the plan unchanged. With no
        /// active alarm, the plan follows whether a trace is running. The returned value is always
        /// false.
        /// </summary>
        public async Task<bool> SetCurrentActionPlan()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                // Both the flag and an alarm object are needed. Since CurrentActiveAlarm keeps an
                // ended alarm, IsAlarmActive is what stops an old alarm from choosing the plan.
                if (IsAlarmActive && CurrentActiveAlarm != null)
                {
                    // Alarm types not listed in this switch leave the plan and title unchanged, as
                    // do the five types grouped below with no plan. Each listed type has the same
                    // three-way status mapping.
                    switch (CurrentActiveAlarm.Type)
                    {
                        // These alarm types have no action plan. CurrentPlan and CurrentPlanTitle
                        // keep their previous values.
                        case AlarmType.Door:
                        case AlarmType.Fire:
                        case AlarmType.OpenDoor:
                        case AlarmType.OverHeating:
                        case AlarmType.Smoke:
                            break;
                        // Example: a GeoFence alarm with status AlarmAccepted sets
                        // GeoFenceAlarmAccepted as the title and asks for the
                        // OutsideSecurityAreaAlarmAccepted plan.
                        case AlarmType.GeoFence:
                            {
                                switch (CurrentActiveAlarm.Status)
                                {
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmCreated:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByPeriodicAlgorithm:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByHandlingPlan:
                                        // The title is set before the awaited lookup, so the new
                                        // title briefly shows with the previous plan until the
                                        // request returns.
                                        CurrentPlanTitle = GeoFenceAlarmRecevied;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.OutsideSecurityAreaAlarmReceived);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmAccepted:
                                        CurrentPlanTitle = GeoFenceAlarmAccepted;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.OutsideSecurityAreaAlarmAccepted);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.ManageSelf:
                                        CurrentPlanTitle = GeoFenceAlarmManageYourself;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.OutsideSecurityAreaAlarmManageYourself);
                                        break;
                                    default:
                                        //Bedømma från fall till fall
                                        break;
                                }
                            }
                            break;
                        // DeviceInactive uses the HeartBeat titles and the NoConnectionToDevice
                        // plans, so the title and plan names differ for this type.
                        case AlarmType.DeviceInactive:
                            {
                                switch (CurrentActiveAlarm.Status)
                                {
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmCreated:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByPeriodicAlgorithm:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByHandlingPlan:
                                        CurrentPlanTitle = HeartBeatAlarmRecevied;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.NoConnectionToDeviceAlarmReceived);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmAccepted:
                                        CurrentPlanTitle = HeartBeatAlarmAccepted;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.NoConnectionToDeviceAlarmAccepted);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.ManageSelf:
                                        CurrentPlanTitle = HeartBeatAlarmManageYourself;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.NoConnectionToDeviceAlarmManageYourself);
                                        break;
                                    default:
                                        //Bedømma från fall till fall
                                        break;
                                }
                            }
                            break;
                        // BatteryLow maps to the LowBattery titles and plans.
                        case AlarmType.BatteryLow:
                            {
                                switch (CurrentActiveAlarm.Status)
                                {
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmCreated:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByPeriodicAlgorithm:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByHandlingPlan:
                                        CurrentPlanTitle = LowBatteryAlarmRecevied;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.LowBatteryAlarmReceived);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmAccepted:
                                        CurrentPlanTitle = LowBatteryAlarmAccepted;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.LowBatteryAlarmAccepted);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.ManageSelf:
                                        CurrentPlanTitle = LowBatteryAlarmManageYourself;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.LowBatteryAlarmManageYourself);
                                        break;
                                    default:
                                        //Bedømma från fall till fall
                                        break;
                                }
                            }
                            break;
                        // DrugTest, the type that CreateAlarm always uses, maps to the Manual
                        // titles and plans.
                        case AlarmType.DrugTest:
                            {
                                switch (CurrentActiveAlarm.Status)
                                {
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmCreated:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByPeriodicAlgorithm:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByHandlingPlan:
                                        CurrentPlanTitle = ManualAlarmRecevied;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.ManualAlarmReceived);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmAccepted:
                                        CurrentPlanTitle = ManualAlarmAccepted;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.ManualAlarmAccepted);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.ManageSelf:
                                        CurrentPlanTitle = ManualAlarmManageYourself;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.ManualAlarmManageYourself);
                                        break;
                                    default:
                                        //Bedømma från fall till fall
                                        break;
                                }
                            }
                            break;
                        // General alarms use the ActiveAlarm titles and plans.
                        case AlarmType.General:
                            {
                                switch (CurrentActiveAlarm.Status)
                                {
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmCreated:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByPeriodicAlgorithm:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByHandlingPlan:
                                        CurrentPlanTitle = ActiveAlarmRecevied;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.ActiveAlarmReceived);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmAccepted:
                                        CurrentPlanTitle = ActiveAlarmAccepted;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.ActiveAlarmAccepted);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.ManageSelf:
                                        CurrentPlanTitle = ActiveAlarmManageYourself;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.ActiveAlarmManageYourself);
                                        break;
                                    default:
                                        //Bedømma från fall till fall
                                        break;
                                }
                            }
                            break;
                        // AlarmButton maps to the Button titles and the AlarmButton plans.
                        case AlarmType.AlarmButton:
                            {
                                switch (CurrentActiveAlarm.Status)
                                {
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmCreated:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByPeriodicAlgorithm:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByHandlingPlan:
                                        CurrentPlanTitle = ButtonAlarmRecevied;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.AlarmButtonAlarmReceived);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmAccepted:
                                        CurrentPlanTitle = ButtonAlarmAccepted;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.AlarmButtonAlarmAccepted);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.ManageSelf:
                                        CurrentPlanTitle = ButtonAlarmManageYourself;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.AlarmButtonAlarmManageYourself);
                                        break;
                                    default:
                                        //Bedømma från fall till fall
                                        break;
                                }
                            }
                            break;
                        // BeaconEnter and BeaconExit each map to their own titles and plans with
                        // matching names.
                        case AlarmType.BeaconEnter:
                            {
                                switch (CurrentActiveAlarm.Status)
                                {
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmCreated:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByPeriodicAlgorithm:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByHandlingPlan:
                                        CurrentPlanTitle = BeaconEnterAlarmRecevied;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.BeaconEnterAlarmReceived);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmAccepted:
                                        CurrentPlanTitle = BeaconEnterAlarmAccepted;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.BeaconEnterAlarmAccepted);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.ManageSelf:
                                        CurrentPlanTitle = BeaconEnterAlarmManageYourself;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.BeaconEnterAlarmManageYourself);
                                        break;
                                    default:
                                        //Bedømma från fall till fall
                                        break;
                                }
                            }
                            break;
                        case AlarmType.BeaconExit:
                            {
                                switch (CurrentActiveAlarm.Status)
                                {
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmCreated:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByPeriodicAlgorithm:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByHandlingPlan:
                                        CurrentPlanTitle = BeaconExitAlarmRecevied;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.BeaconExitAlarmReceived);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmAccepted:
                                        CurrentPlanTitle = BeaconExitAlarmAccepted;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.BeaconExitAlarmAccepted);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.ManageSelf:
                                        CurrentPlanTitle = BeaconExitAlarmManageYourself;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.BeaconExitAlarmManageYourself);
                                        break;
                                    default:
                                        //Bedømma från fall till fall
                                        break;
                                }
                            }
                            break;
                        // Bed, DeviceOff and DeviceOn map to titles and plans with matching names.
                        case AlarmType.Bed:
                            {
                                switch (CurrentActiveAlarm.Status)
                                {
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmCreated:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByPeriodicAlgorithm:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByHandlingPlan:
                                        CurrentPlanTitle = BedAlarmRecevied;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.BedAlarmReceived);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmAccepted:
                                        CurrentPlanTitle = BedAlarmAccepted;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.BedAlarmAccepted);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.ManageSelf:
                                        CurrentPlanTitle = BedAlarmManageYourself;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.BedAlarmManageYourself);
                                        break;
                                    default:
                                        //Bedømma från fall till fall
                                        break;
                                }
                            }
                            break;
                        case AlarmType.DeviceOff:
                            {
                                switch (CurrentActiveAlarm.Status)
                                {
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmCreated:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByPeriodicAlgorithm:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByHandlingPlan:
                                        CurrentPlanTitle = DeviceOffAlarmRecevied;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.DeviceOffAlarmReceived);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmAccepted:
                                        CurrentPlanTitle = DeviceOffAlarmAccepted;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.DeviceOffAlarmAccepted);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.ManageSelf:
                                        CurrentPlanTitle = DeviceOffAlarmManageYourself;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.DeviceOffAlarmManageYourself);
                                        break;
                                    default:
                                        //Bedömma från fall till fall
                                        break;
                                }
                            }
                            break;
                        case AlarmType.DeviceOn:
                            {
                                switch (CurrentActiveAlarm.Status)
                                {
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmCreated:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByPeriodicAlgorithm:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByHandlingPlan:
                                        CurrentPlanTitle = DeviceOnAlarmRecevied;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.DeviceOnAlarmReceived);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmAccepted:
                                        CurrentPlanTitle = DeviceOnAlarmAccepted;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.DeviceOnAlarmAccepted);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.ManageSelf:
                                        CurrentPlanTitle = DeviceOnAlarmManageYourself;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.DeviceOnAlarmManageYourself);
                                        break;
                                    default:
                                        //Bedømma från fall till fall
                                        break;
                                }
                            }
                            break;

                        // Door1, not Door, has a plan. Door falls in the no-plan group at the top
                        // of this switch.
                        case AlarmType.Door1:
                            {
                                switch (CurrentActiveAlarm.Status)
                                {
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmCreated:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByPeriodicAlgorithm:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByHandlingPlan:
                                        CurrentPlanTitle = DoorAlarmRecevied;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.DoorAlarmReceived);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmAccepted:
                                        CurrentPlanTitle = DoorAlarmAccepted;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.DoorAlarmAccepted);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.ManageSelf:
                                        CurrentPlanTitle = DoorAlarmManageYourself;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.DoorAlarmManageYourself);
                                        break;
                                    default:
                                        //Bedømma från fall till fall
                                        break;
                                }
                            }
                            break;
                        // Enuresis and Epilepsy map to titles and plans with matching names.
                        case AlarmType.Enuresis:
                            {
                                switch (CurrentActiveAlarm.Status)
                                {
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmCreated:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByPeriodicAlgorithm:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByHandlingPlan:
                                        CurrentPlanTitle = EnuresisAlarmRecevied;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.EnuresisAlarmReceived);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmAccepted:
                                        CurrentPlanTitle = EnuresisAlarmAccepted;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.EnuresisAlarmAccepted);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.ManageSelf:
                                        CurrentPlanTitle = EnuresisAlarmManageYourself;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.EnuresisAlarmManageYourself);
                                        break;
                                    default:
                                        //Bedømma från fall till fall
                                        break;
                                }
                            }
                            break;
                        case AlarmType.Epilepsy:
                            {
                                switch (CurrentActiveAlarm.Status)
                                {
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmCreated:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByPeriodicAlgorithm:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByHandlingPlan:
                                        CurrentPlanTitle = EpilepsyAlarmRecevied;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.EpilepsyAlarmReceived);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmAccepted:
                                        CurrentPlanTitle = EpilepsyAlarmAccepted;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.EpilepsyAlarmAccepted);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.ManageSelf:
                                        CurrentPlanTitle = EpilepsyAlarmManageYourself;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.EpilepsyAlarmManageYourself);
                                        break;
                                    default:
                                        //Bedømma från fall till fall
                                        break;
                                }
                            }
                            break;
                        // Fall and FallDown are separate types, each with its own titles and
                        // plans.
                        case AlarmType.Fall:
                            {
                                switch (CurrentActiveAlarm.Status)
                                {
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmCreated:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByPeriodicAlgorithm:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByHandlingPlan:
                                        CurrentPlanTitle = FallAlarmRecevied;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.FallAlarmReceived);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmAccepted:
                                        CurrentPlanTitle = FallAlarmAccepted;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.FallAlarmAccepted);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.ManageSelf:
                                        CurrentPlanTitle = FallAlarmManageYourself;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.FallAlarmManageYourself);
                                        break;
                                    default:
                                        //Bedømma från fall till fall
                                        break;
                                }
                            }
                            break;
                        case AlarmType.FallDown:
                            {
                                switch (CurrentActiveAlarm.Status)
                                {
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmCreated:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByPeriodicAlgorithm:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByHandlingPlan:
                                        CurrentPlanTitle = FallDownAlarmRecevied;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.FallDownAlarmReceived);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmAccepted:
                                        CurrentPlanTitle = FallDownAlarmAccepted;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.FallDownAlarmAccepted);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.ManageSelf:
                                        CurrentPlanTitle = FallDownAlarmManageYourself;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.FallDownAlarmManageYourself);
                                        break;
                                    default:
                                        //Bedømma från fall till fall
                                        break;
                                }
                            }
                            break;
                        // Fire1 has the Fire plans, while Fire itself is in the no-plan group.
                        case AlarmType.Fire1:
                            {
                                switch (CurrentActiveAlarm.Status)
                                {
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmCreated:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByPeriodicAlgorithm:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByHandlingPlan:
                                        CurrentPlanTitle = FireAlarmRecevied;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.FireAlarmReceived);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmAccepted:
                                        CurrentPlanTitle = FireAlarmAccepted;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.FireAlarmAccepted);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.ManageSelf:
                                        CurrentPlanTitle = FireAlarmManageYourself;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.FireAlarmManageYourself);
                                        break;
                                    default:
                                        //Bedømma från fall till fall
                                        break;
                                }
                            }
                            break;
                        // GeoFenceEnter maps to the InsideSecurityArea plans, while GeoFence maps
                        // to the OutsideSecurityArea plans.
                        case AlarmType.GeoFenceEnter:
                            {
                                switch (CurrentActiveAlarm.Status)
                                {
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmCreated:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByPeriodicAlgorithm:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByHandlingPlan:
                                        CurrentPlanTitle = GeofenceEnterAlarmRecevied;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.InsideSecurityAreaAlarmReceived);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmAccepted:
                                        CurrentPlanTitle = GeofenceEnterAlarmAccepted;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.InsideSecurityAreaAlarmAccepted);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.ManageSelf:
                                        CurrentPlanTitle = GeofenceEnterAlarmManageYourself;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.InsideSecurityAreaAlarmManageYourself);
                                        break;
                                    default:
                                        //Bedømma från fall till fall
                                        break;
                                }
                            }
                            break;
                        // OverSpeed and Safety map to titles and plans with matching names.
                        case AlarmType.OverSpeed:
                            {
                                switch (CurrentActiveAlarm.Status)
                                {
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmCreated:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByPeriodicAlgorithm:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByHandlingPlan:
                                        CurrentPlanTitle = OverSpeedAlarmRecevied;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.OverSpeedAlarmReceived);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmAccepted:
                                        CurrentPlanTitle = OverSpeedAlarmAccepted;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.OverSpeedAlarmAccepted);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.ManageSelf:
                                        CurrentPlanTitle = OverSpeedAlarmManageYourself;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.OverSpeedAlarmManageYourself);
                                        break;
                                    default:
                                        //Bedömma från fall till fall
                                        break;
                                }
                            }
                            break;
                        case AlarmType.Safety:
                            {
                                switch (CurrentActiveAlarm.Status)
                                {
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmCreated:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByPeriodicAlgorithm:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByHandlingPlan:
                                        CurrentPlanTitle = SafetyAlarmRecevied;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.SafetyAlarmReceived);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmAccepted:
                                        CurrentPlanTitle = SafetyAlarmAccepted;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.SafetyAlarmAccepted);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.ManageSelf:
                                        CurrentPlanTitle = SafetyAlarmManageYourself;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.SafetyAlarmManageYourself);
                                        break;
                                    default:
                                        //Bedømma från fall till fall
                                        break;
                                }
                            }
                            break;
                        // Smoke1 has the Smoke plans, while Smoke itself is in the no-plan group.
                        case AlarmType.Smoke1:
                            {
                                switch (CurrentActiveAlarm.Status)
                                {
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmCreated:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByPeriodicAlgorithm:
                                    case LanroNor.Common.Enumerators.AlarmStatus.GeneratedByHandlingPlan:
                                        CurrentPlanTitle = SmokeAlarmRecevied;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.SmokeAlarmReceived);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.AlarmAccepted:
                                        CurrentPlanTitle = SmokeAlarmAccepted;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.SmokeAlarmAccepted);
                                        break;
                                    case LanroNor.Common.Enumerators.AlarmStatus.ManageSelf:
                                        CurrentPlanTitle = SmokeAlarmManageYourself;
                                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.SmokeAlarmManageYourself);
                                        break;
                                    default:
                                        //Bedömma från fall till fall
                                        break;
                                }
                            }
                            break;
                    }
                }
                else
                {
                    // With no active alarm, the choice depends only on IsTraceActive:
                    // SearchStarted during a trace and AHeadOfSearch otherwise.
                    if (IsTraceActive)
                    {
                        CurrentPlanTitle = SearchStarted;
                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.SearchStarted);
                    }
                    else
                    {
                        CurrentPlanTitle = AHeadOfSearch;
                        CurrentPlan = await GetActionPlanByType(LanroNor.Common.Enumerators.ActionPlanType.AHeadOfSearch);
                    }
                }
            }
            else
            {
                // Offline leaves the current plan and title as they were.
                GeneralErrorMessage = NotConnectedErrorMessage;
            }

            // Always false. The result is only visible through CurrentPlan and CurrentPlanTitle.
            return false;
        }

        /// <summary>
        /// Unlike most calls here, this one sends no CurrentUser to the service. It clears
        /// GeneralErrorMessage first, so each plan lookup made by SetCurrentActionPlan clears any
        /// message on screen.
        /// </summary>
        public async Task<ActionPlanDTO> GetActionPlanByType(ActionPlanType planType)
        {
            GeneralErrorMessage = string.Empty;
            if (CrossConnectivity.Current.IsConnected)
            {
                if (Id > 0)
                {
                    // A null or failed response gives null, so CurrentPlan can become null for a
                    // mapped status.
                    var apiResponse = await _service.GetActionPlanByType(Id, planType);
                    if (apiResponse?.Result != null)
                    {
                        return apiResponse.Result;
                    }
                }
            }
            else
            {
                GeneralErrorMessage = NotConnectedErrorMessage;
            }

            return null;
        }

        /// <summary>
        /// Returns true only after a result came back and the refresh finished. Every failure path
        /// returns false straight away.
        /// </summary>
        public async Task<bool> SaveConsentType(DeviceDTO device, ConsentType consentType)
        {
            GeneralErrorMessage = string.Empty;
            var editedOption = false;
            if (CrossConnectivity.Current.IsConnected)
            {
                if (Id > 0)
                {
                    ModalLoadingMessage = CommonSave;
                    ModalIsLoading = true;
                    // The passed device is changed in place before sending, so the caller's object
                    // keeps the new consent and user id even if saving fails.
                    device.ConsentType = consentType;
                    device.UserId = CurrentUser.Id;
                    var response = await _service.SaveConsentType(device, CurrentUser);
                    if (response?.Result != null)
                    {
                        // The refresh runs before the modal is hidden and the message is sent, so
                        // EditedConsentTypeMessage listeners see the refreshed carrier state.
                        await UpdateCarrierDetails();
                        ModalIsLoading = false;
                        // The message carries the device object the server returned, not the one
                        // passed in, along with the requested consent type.
                        Messenger.Default.Send(new EditedConsentTypeMessage { Consent = consentType, Device = response.Result });
                        editedOption = true;
                    }
                    else if (response?.Error?.ErrorCode == UnauthorizedText)
                    {
                        ModalIsLoading = false;
                        Unauthorized = true;
                        return false;
                    }
                    else
                    {
                        ModalIsLoading = false;
                        GeneralErrorMessage = response.Error.ErrorMessage ?? ApplicationConstants.BravanexErrorCodes.GetFriendlyName(int.Parse(response.Error.ErrorCode));
                        return false;
                    }
                }
                else
                {
                    // A fixed English text, shown when no carrier id is loaded.
                    GeneralErrorMessage = "Could not save";
                    return false;
                }
            }
            else
            {
                GeneralErrorMessage = NotConnectedErrorMessage;
                return false;
            }

            return editedOption;
        }

        /// <summary>
        /// Returns the whole response on success and null otherwise. GeneralErrorMessage is changed
        /// only when offline.
        /// </summary>
        public async Task<APIResponseModel<TraceDTO>> UpdateCarrierTraceInterval(int interval)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                // Changes the cached ActiveTrace before the call, so the local interval stays
                // changed even if the server rejects it. There must be an active trace.
                ActiveTrace.Interval = interval;
                var response = await _service.UpdateCarrierTrace(ActiveTrace, CurrentUser);
                // The refresh runs whatever the outcome. When the trace fetch inside it succeeds,
                // it replaces ActiveTrace with the server's object, so the locally edited one no
                // longer backs the screen.
                await UpdateCarrierDetails();
                if (response?.Result != null)
                {
                    return response;
                }
                else if (response?.Error?.ErrorCode == UnauthorizedText)
                {
                    Unauthorized = true;
                    return null;
                }

                return null;
            }
            else
            {
                GeneralErrorMessage = NotConnectedErrorMessage;
                return null;
            }
        }

        /// <summary>
        /// Returns the whole response on success and null on any failure, and it changes no error
        /// message.
        /// </summary>
        public async Task<APIResponseModel<TraceDTO>> UpdateCarrierTraceDuration(DateTime endDate)
        {
            // Same as the interval update: the end date is set locally first. This method does not
            // check connectivity.
            ActiveTrace.EndDate = endDate;
            var response = await _service.UpdateCarrierTrace(ActiveTrace, CurrentUser);
            // As with the interval update, the refresh runs whatever the outcome and can replace
            // ActiveTrace with the server's copy.
            await UpdateCarrierDetails();
            if (response?.Result != null)
            {
                return response;
            }
            else if (response?.Error?.ErrorCode == UnauthorizedText)
            {
                Unauthorized = true;
                return null;
            }
            return null;
        }

        /// <summary>
        /// During Initialize this runs in parallel with the forward-list and action-plan loads.
        /// </summary>
        public async Task LoadGeoFences()
        {
            GeneralErrorMessage = string.Empty;
            // Uses CurrentCarrierId while other calls use Id. A failed load leaves an empty list
            // instead of null.
            var geoFenceResponse = await _service.GetGeoFencesForCarrier(CurrentCarrierId, CurrentUser);
            if (geoFenceResponse.Result != null)
            {
                // A successful result replaces the list as a whole, so bindings see a new list
                // object.
                GeoFences = geoFenceResponse.Result;
            }
            else if (geoFenceResponse.Error?.ErrorCode == UnauthorizedText)
            {
                GeoFences = new List<GeoFenceDTO>();
                Unauthorized = true;
            }
            else
            {
                GeoFences = new List<GeoFenceDTO>();
            }
        }

        public async Task<bool> SendForceLocate()
        {
            GeneralErrorMessage = string.Empty;
            bool success;
            if (CrossConnectivity.Current.IsConnected)
            {
                ModalLoadingMessage = SendingForcePosition;
                ModalIsLoading = true;
                // The empty list here is always replaced by FindAll in one of the branches below.
                var devices = new List<DeviceDTO>();
                APIResponseModel<bool> apiResponse;
                // GPS tags take priority: if any exist, only they get a force-locate. Otherwise
                // every breathalyzer gets a reboot request, and the list can be empty.
                if (Devices.Any(a => a.DeviceType == DeviceType.Keruve))
                {
                    devices = Devices.FindAll(a => a.DeviceType == DeviceType.Keruve);
                    // Example: with devices [Keruve, Breathalyzer], only the Keruve is sent a
                    // force-locate. With [Breathalyzer, Breathalyzer], both are sent a reboot
                    // request in the branch below.
                    apiResponse = await _service.SendForceLocate(devices, CurrentUser);
                }
                else
                {
                    devices = Devices.FindAll(a => a.DeviceType == DeviceType.Breathalyzer);
                    apiResponse = await _service.SendRebootDevice(devices, CurrentUser);
                }
                // The modal is hidden before the result is inspected, and no Messenger message is
                // broadcast either way.
                ModalIsLoading = false;
                // Success means that every device's request succeeded. GeneralErrorMessage is not
                // set on failure.
                success = apiResponse?.Result == true;
            }
            else
            {
                GeneralErrorMessage = NotConnectedErrorMessage;
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Declared to return the tree, but every path returns null, so callers await it only for
        /// its effect on AllUsers and the department lists.
        /// </summary>
        public async Task<AlarmForwardUserTreeDTO> GetForwardAlarmUserList()
        {
            // Without an alarm there is no one to forward to. No request is made, and any earlier
            // error message is kept.
            if (ActiveAlarmId == null)
            {
                return null;
            }

            GeneralErrorMessage = string.Empty;
            if (CrossConnectivity.Current.IsConnected)
            {

                // An ActiveAlarmId of 0 passes the null check above and is sent as it is.
                var response = await _service.GetForwardAlarmUserList(CurrentUser, ActiveAlarmId.Value);
                if (response?.Result != null)
                {
                    AllUsers = response;
                    // SetUpUserList replaces the department lists and resets every check array, so
                    // earlier selections are lost on each reload.
                    SetUpUserList();
                    // Returns null even on success; the users are read from AllUsers and the three
                    // department lists.
                    return null;
                }
                else if (response?.Error?.ErrorCode == UnauthorizedText)
                {
                    // Unauthorized returns without the fixed message that other failures get.
                    Unauthorized = true;
                    return null;
                }
            }
            // Reached when offline or when the call fails for a reason other than unauthorized.
            GeneralErrorMessage = "Kunde inte hämta information just nu. Försök gärna igen senare!"; //not translatable
            return null;
        }

        /// <summary>
        /// Returns true only when at least one user is checked and the server confirms. With no
        /// user checked, it returns false without a request or a message.
        /// </summary>
        public async Task<bool> SendForwardingUsersList()
        {
            GeneralErrorMessage = string.Empty;
            if (CrossConnectivity.Current.IsConnected)
            {
                // The ids come from the current check arrays, so the selection must be made after
                // the last forward-list load.
                SetUpForwardingUsersList();
                if (_forwardingUserList.Count > 0)
                {
                    // Sends the checked ids with ActiveAlarmId (or 0 when none) and the current
                    // user as the handler.
                    var forward = new ForwardAlarmDTO
                    {
                        AlarmId = ActiveAlarmId.GetValueOrDefault(),
                        HandlingUserId = CurrentUser.Id,
                        ForwardUserIds = _forwardingUserList
                    };
                    var response = await _service.ForwardingAlarmList(CurrentUser, forward);
                    // A false or missing result returns before the unauthorized check, so an
                    // unauthorized error that comes with a false result shows
                    // CouldntSendInformation.
                    if (response == null || !response.Result || response?.Result == false)
                    {
                        GeneralErrorMessage = CouldntSendInformation;
                        return false;
                    }
                    else if (response?.Error?.ErrorCode == UnauthorizedText)
                    {
                        Unauthorized = true;
                        return false;
                    }
                    return true;
                }
                return false;
            }
            GeneralErrorMessage = NotConnectedErrorMessage;
            return false;
        }

        /// <summary>
        /// Returns the service's Result directly. The note is attached to CurrentActiveAlarm.Id,
        /// which can be an ended alarm because that object is kept. Offline, it returns false with
        /// the not-connected message.
        /// </summary>
        public async Task<bool> AddCustomNote(string note)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                return (await _service.AddCustomNote(CurrentUser.Id, CurrentActiveAlarm.Id, note)).Result;
            }

            GeneralErrorMessage = NotConnectedErrorMessage;
            return false;
        }

        /// <summary>
        /// Expects AllUsers to hold a result whose three lists are non-null, as set just before by
        /// GetForwardAlarmUserList. For example, three own-department users give a
        /// MyDepartmentCheckList of three false entries.
        /// </summary>
        private void SetUpUserList()
        {
            MyDepartmentUsers = AllUsers.Result.DepartmentUsers;
            NearbyDepartmentUsers = AllUsers.Result.NearbyDepartmentUsers;
            OtherDepartmentUsers = AllUsers.Result.OtherDepartmentUsers;

            // Each check array is as long as its user list, so index i in the array selects user
            // i. Reloading the lists clears every selection.
            MyDepartmentCheckList = new bool[MyDepartmentUsers.Count];
            NearbyDepartmentCheckList = new bool[NearbyDepartmentUsers.Count];
            OtherDepartmentCheckList = new bool[OtherDepartmentUsers.Count];
        }

        /// <summary>
        /// The loops run to each user list's Count and index the check arrays with it, which
        /// SetUpUserList sizes to match. Example: own users [7, 9] with checks [true, false],
        /// nearby [4] with [true], and no others give [7, 4].
        /// </summary>
        private void SetUpForwardingUsersList()
        {
            // Rebuilt on every send, from the checked users in department order: own, nearby, then
            // other. Nothing is sent when no one is checked.
            _forwardingUserList = new List<int>();

            for (var i = 0; i < MyDepartmentUsers.Count; i++)
            {
                if (MyDepartmentCheckList[i])
                {
                    _forwardingUserList.Add(MyDepartmentUsers[i].Id);
                }
            }

            for (var i = 0; i < NearbyDepartmentUsers.Count; i++)
            {
                if (NearbyDepartmentCheckList[i])
                {
                    _forwardingUserList.Add(NearbyDepartmentUsers[i].Id);
                }
            }

            for (var i = 0; i < OtherDepartmentUsers.Count; i++)
            {
                if (OtherDepartmentCheckList[i])
                {
                    _forwardingUserList.Add(OtherDepartmentUsers[i].Id);
                }
            }
        }

        #region Translations

        //Shell

        public string CarrierInfoTitle => Translator.GetString("CarrierProfileViewLabels_CarrierInfoTitle");
        /// <summary>
        /// Every label in this region calls Translator.GetString on each read and raises no change
        /// notification, so a view only sees new text when it reads the property again.
        /// </summary>
        public string MapViewTitle => Translator.GetString("CarrierProfileViewLabels_MapViewTitle");

        //UserDialog

        public string Title => Translator.GetString("AllUserViewlabel_ForwardAlarmTitle");
        /// <summary>
        /// Forward-dialog header texts. The lists they head are the three department lists filled
        /// by SetUpUserList.
        /// </summary>
        public string ForwardToTitle => Translator.GetString("AllUserViewLabel_ForwardAlarmTo");
        public string CancelForwardingButton => Translator.GetString("AllUserViewLabel_CancelForwardingButton");
        public string MyDepartmentUserExpListHeader => Translator.GetString("AllUserViewLabel_MyDepartmentUserExpList");
        public string NearbyDeparmentUserExpListHeader => Translator.GetString("AllUserViewLabel_NearbyDeparmentUserExpList");
        public string OtherDepartmentUserExpListHeader => Translator.GetString("AllUserViewLabel_OtherDepartmentUserExpList");

        //Loading
        public string CommonLoadingText => Translator.GetString("GeneralLabels_Loading");
        /// <summary>
        /// The loading texts are placed in ModalLoadingMessage by the action methods.
        /// CommonLoadingText also serves as the ActiveAlarmTitle format when no alarm is loaded.
        /// </summary>
        public string DetailsLoadingText => Translator.GetString("CarrierProfileViewLabels_Details_LoadingText");
        public string MapLoadingText => Translator.GetString("CarrierProfileViewLabels_Map_LoadingText");
        public string StartTraceLoadingText => Translator.GetString("CarrierProfileViewLabels_LoadingMessages_StartingTrace");
        public string EndTraceLoadingText => Translator.GetString("CarrierProfileViewLabels_LoadingMessages_EndingTrace");
        public string CreateAlarmLoadingText => Translator.GetString("CarrierProfileViewLabels_LoadingMessages_CreatingAlarm");
        public string SendingForcePosition => Translator.GetString("CarrierProfileViewLabels_LoadingMessages_SendingForcePosition");
        public string AcceptAlarmLoadingText => Translator.GetString("CarrierProfileViewLabels_LoadingMessages_AcceptingAlarm");
        public string DeclineAlarmLoadingText => Translator.GetString("CarrierProfileViewLabels_LoadingMessages_DecliningAlarm");
        public string HandleAlarmLoadingText => Translator.GetString("CarrierProfileViewLabels_LoadingMessages_HandleAlarm");
        public string ForwardAlarmLoadingText => Translator.GetString("CarrierProfileViewLabels_LoadingMessages_GetForwardUserList");
        public string EndAlarmLoadingText => Translator.GetString("CarrierProfileViewLabels_LoadingMessages_EndAlarm");
        public string UpdatingTraceIntervalLoadingText => Translator.GetString("CarrierProfileViewLabels_LoadingMessages_UpdatingTraceIntervalLoadingText");

        //Details   

        public string InformationHeaderTitle => Translator.GetString("CarrierProfileViewLabels_Details_InformationSection");
        /// <summary>
        /// Section headers for the details screen, each read from its own resource key.
        /// </summary>
        public string ActionPlanHeaderTitle => Translator.GetString("CarrierProfileViewLabels_Details_ActionPlanSection");
        public string AlarmHeaderTitle => Translator.GetString("CarrierProfileViewLabels_Details_AlarmSettingsSection");
        public string GeofenceHeaderTitle => Translator.GetString("CarrierProfileViewLabels_Details_SafetyAreasSection");
        public string LocalizationHeaderTitle => Translator.GetString("CarrierProfileViewLabels_Details_LocalizationUnits");
        public string AlarmSettingsTitle => Translator.GetString("AlarmReceiverDetailsViewLabels_AlarmSettings");
        public string DetailsIdTitle => Translator.GetString("CarrierProfileViewLabels_Details_IdTitleText");
        public string DetailsPhoneTitle => Translator.GetString("CarrierProfileViewLabels_Details_PhoneTitleText");
        public string EmailTitle => Translator.GetString("CarrierProfileViewLabels_Details_EmailTitleText");
        public string DetailsAddressTitle => Translator.GetString("CarrierProfileViewLabels_Details_AddressTitleText");
        public string DetailsMiscInfoTitle => Translator.GetString("CarrierProfileViewLabels_Details_MiscInformationTitleText");
        public string RelativeTitleText => Translator.GetString("CarrierProfileViewLabels_Details_RelativeTitleText");
        public string ActionPlanTrackingTitleText => Translator.GetString("CarrierProfileViewLabels_Details_ActionPlanTrackingTitleText");
        public string ActionPlanAlarmTitleText => Translator.GetString("CarrierProfileViewLabels_Details_ActionPlanAlarmTitleText");
        public string PauseAreaAlarmText => Translator.GetString("CarrierProfileViewLabels_Details_PauseAreaAlarm");
        public string NoSafetyAreasText => Translator.GetString("CarrierProfileViewLabels_Details_NoSafetyAreas");
        public string DetailsTabName => Translator.GetString("CarrierProfileViewLabels_Details_TabName");


        //ConsentDialog
        public string ConsentViewTitle => Translator.GetString("CarrierProfileViewLabels_ConsentDialog_ConsentViewTitle");
        /// <summary>
        /// Consent dialog texts. The consent value itself is saved through SaveConsentType, which
        /// changes the device and refreshes the carrier.
        /// </summary>
        public string HasGivenConsent => Translator.GetString("CarrierProfileViewLabels_ConsentDialog_HasGivenConsent");
        public string HasNotGivenConsentCharging => Translator.GetString("CarrierProfileViewLabels_ConsentDialog_HasNotGivenConsentCharging");
        public string HasNotGivenConsent => Translator.GetString("CarrierProfileViewLabels_ConsentDialog_HasNotGivenConsent");
        public string ConsentDescription => Translator.GetString("CarrierProfileViewLabels_ConsentDialog_ConsentDescription");
        public string SaveButtonText => Translator.GetString("CarrierProfileViewLabels_ConsentDialog_SaveButtonText");

        public string AbortButtonText => Translator.GetString("CarrierProfileViewLabels_ConsentDialog_AbortButtonText");

        //StartSearchDialog

        public string StartSearch => Translator.GetString("CarrierProfileViewLabels_StartSearchDialog_StartSearch");
        /// <summary>
        /// CommonSave is also the modal text that SaveConsentType shows while saving.
        /// </summary>
        public string CommonSave => Translator.GetString("GeneralLabels_Save");
        public string CommonCancel => Translator.GetString("GeneralLabels_Cancel");
        public string ActionPlanSegmentTitle => Translator.GetString("CarrierProfileViewLabels_StartSearchDialog_ActionPlanSegmentTitle");
        public string StatusSegmentTitle => Translator.GetString("CarrierProfileViewLabels_StartSearchDialog_StatusSegmentTitle");
        public string SearchReasonTitle => Translator.GetString("CarrierProfileViewLabels_StartSearchDialog_WindowTitle");
        /// <summary>
        /// AccordingToHandlingPlan and HealthRisk are the texts that the ActiveTrace setter puts
        /// into TraceReason for the ActionPlan and LifaAndHealthRisk reasons.
        /// </summary>
        public string AccordingToHandlingPlan => Translator.GetString("CarrierProfileViewLabels_StartSearchDialog_AccordningHandlingPlan");
        public string HealthRisk => Translator.GetString("CarrierProfileViewLabels_StartSearchDialog_HealthRisk");
        public string Other => Translator.GetString("CarrierProfileViewLabels_StartSearchDialog_Other");
        public string HandlingPlan => Translator.GetString("CarrierProfileViewLabels_StartSearchDialog_HandlingPlan");
        public string Status => Translator.GetString("CarrierProfileViewLabels_StartSearchDialog_Status");
        public string Comment => Translator.GetString("CarrierProfileViewLabels_StartSearchDialog_Comment");

        //HandleAlarmDialog
        public string AlarmReasonTitle => Translator.GetString(LabelConstants.CarrierProfileViewLabels.AlarmDialog.AlarmReasonTitle);
        /// <summary>
        /// Some labels here use keys from LabelConstants instead of string literals, but they are
        /// read through Translator the same way.
        /// </summary>
        public string AlarmMotiveDescription => Translator.GetString(LabelConstants.CarrierProfileViewLabels.AlarmDialog.AlarmMotiveDescription);
        public string MotivationText => Translator.GetString("CarrierProfileViewLabels_HandleAlarmDialog_MotivationText");
        public string PickUpText => Translator.GetString("CarrierProfileViewLabels_HandleAlarmDialog_PickUpText");
        public string ExceptionText => Translator.GetString("CarrierProfileViewLabels_HandleAlarmDialog_ExceptionText");
        public string ExceptionCommentPlaceholder => Translator.GetString("CarrierProfileViewLabels_HandleAlarmDialog_ExceptionCommentPlaceholder");
        public string HandleAlarmButton => Translator.GetString("CarrierProfileViewLabels_HandleAlarmDialog_HandleAlarmButton");
        public string CancelHandleSelfButton => Translator.GetString("CarrierProfileViewLabels_HandleAlarmDialog_CancelHandleSelfButton");
        public string NotArrivedToCarrier => Translator.GetString("CarrierProfileViewLabels_HandleAlarmDialog_NotArrivedToCarrier");
        //MapView

        public string MapTabName => Translator.GetString("CarrierProfileViewLabels_Map_TabName");
        public string MapErrorTitle => Translator.GetString("CarrierProfileViewLabels_Map_Error_ErrorTitle");
        /// <summary>
        /// CouldNotEndAlarmErrorMessage is what SendEndAlarm shows when the response has neither a
        /// true result nor an error object.
        /// </summary>
        public string CouldNotEndAlarmErrorMessage => Translator.GetString("CarrierProfileViewLabels_Map_Error_CouldNotEndAlarmErrorMessage");
        public string SearchHandlingplanTitle => Translator.GetString("CarrierProfileViewLabels_Map_SearchHandlingplanTitle");
        public string StartTracking => Translator.GetString("CarrierProfileViewLabels_Map_StartTracking");
        public string MapSearchStarted => Translator.GetString("CarrierProfileViewLabels_Map_SearchStarted");

        /// <summary>
        /// Abort reads the same key as CommonCancel, so both show the same text.
        /// </summary>
        public string Abort => Translator.GetString("GeneralLabels_Cancel");
        public string Description => Translator.GetString("CarrierProfileViewLabels_StartSearchDialog_Description");
        public string BatteryStatusInfoText => Translator.GetString("CarrierProfileViewLabels_Map_BatteryStatusInfoText");
        public string HeartBeatStatusInfoText => Translator.GetString("CarrierProfileViewLabels_Map_HeartBeatStatus");
        public string LatestPositionInformationInfo => Translator.GetString("CarrierProfileViewLabels_Map_LatestPositionInformationInfo");
        public string TraceStartedTimeInfo => Translator.GetString("CarrierProfileViewLabels_Map_TraceStartedTimeInfo");
        public string TraceReasonInfo => Translator.GetString("CarrierProfileViewLabels_Map_TraceReasonInfo");
        public string TextAlarmStartedInfo => Translator.GetString("CarrierProfileViewLabels_Map_TextAlarmStartedInfo");
        public string TextAlarmStatusInfo => Translator.GetString("CarrierProfileViewLabels_Map_TextAlarmStatusInfo");
        public string CreateAlarmText => Translator.GetString("CarrierProfileViewLabels_Map_CreateAlarmText");
        public string AbortTrace => Translator.GetString("CarrierProfileViewLabels_Map_AbortTrace");
        public string LongitudeText => Translator.GetString("CarrierProfileViewLabels_Map_LongitudeText");
        public string LatitudeText => Translator.GetString("CarrierProfileViewLabels_Map_LatitudeText");
        public string Device => Translator.GetString("CarrierProfileViewLabels_Map_Device");

        //StartSearch
        public string MissingComment => Translator.GetString("CarrierProfileViewLabels_StartSearchDialog_Error_MissingComment");
        /// <summary>
        /// MissingComment and CommentToShort are the only two messages that ValidateInputFields can
        /// set.
        /// </summary>
        public string CommentToShort => Translator.GetString("CarrierProfileViewLabels_StartSearchDialog_Error_CommentToShort");

        //SettingsDialog

        public string Interval1Minute => Translator.GetString("CarrierProfileViewLabels_SettingsDialog_Interval1Minute");
        /// <summary>
        /// Labels for the interval choices. The number sent to UpdateCarrierTraceInterval comes
        /// from its caller, not from these texts.
        /// </summary>
        public string Interval2Minutes => Translator.GetString("CarrierProfileViewLabels_SettingsDialog_Interval2Minutes");
        public string Interval5Minutes => Translator.GetString("CarrierProfileViewLabels_SettingsDialog_Interval5Minutes");
        public string Interval10Minutes => Translator.GetString("CarrierProfileViewLabels_SettingsDialog_Interval10Minutes");
        public string Interval30Minutes => Translator.GetString("CarrierProfileViewLabels_SettingsDialog_Interval30Minutes");
        public string CouldNotUpdateTraceErrorText => Translator.GetString("CarrierProfileViewLabels_SettingsDialog_CouldNotUpdateTraceErrorText");

        /// <summary>
        /// Reads the same key as SearchStarted further down, so the trace title and the no-alarm
        /// plan title match.
        /// </summary>
        public string ActiveTraceTitle => Translator.GetString("AlarmStatusLabels_SearchStarted");

        public string CommonYes => Translator.GetString("GeneralLabels_Yes");

        public string CommonNo => Translator.GetString("GeneralLabels_No");

        public string SearchTitle => Translator.GetString("CarrierProfileViewLabels_Map_SearchTitle");

        public string ResetStarttracking => Translator.GetString("CarrierProfileViewLabels_Map_ResetStarttracking");
        public string SearchHandlingplan => Translator.GetString("CarrierProfileViewLabels_Map_SearchHandlingplan");
        /// <summary>
        /// Settings dialog labels. The satellite and geofence choices are saved through
        /// SaveSatelliteMapViewChanges and SaveGeofenceChanges.
        /// </summary>
        public string ViewSatelliteLabel => Translator.GetString("CarrierProfileViewLabels_SettingsDialog_ViewSatelliteLabel");
        public string SettingsTitle => Translator.GetString("CarrierProfileViewLabels_SettingsDialog_DialogTitle");
        public string SettingsDoneButton => Translator.GetString("CarrierProfileViewLabels_SettingsDialog_DoneButtonText");
        public string SettingsShowOwnPosition => Translator.GetString("CarrierProfileViewLabels_SettingsDialog_ShowownPosition");
        public string SettingsShowGeofence => Translator.GetString("CarrierProfileViewLabels_SettingsDialog_ShowGeofence");
        public string DurationLabel => Translator.GetString("CarrierProfileViewLabels_SettingsDialog_DurationLabel");
        public string IntervalLabel => Translator.GetString("CarrierProfileViewLabels_SettingsDialog_IntervalLabel");
        public string ChangeDurationText => Translator.GetString("CarrierProfileViewLabels_SettingsDialog_ChangeDurationText");

        public string AcceptAlarmTitle => Translator.GetString("GeneralLabels_Accept");
        public string DenyAlarmBusyTitle => Translator.GetString("GeneralLabels_Busy");
        public string HandleAlarmTitle => Translator.GetString("GeneralLabels_Handle");
        public string EndTitle => Translator.GetString("GeneralLabels_Finish");
        /// <summary>
        /// Display text only. The value sent when ending an alarm is the IsReturnedHome property.
        /// </summary>
        public string ReturnedTitle => Translator.GetString("CarrierProfileViewLabels_EndAlarmDialog_Returned");

        public string EndAlarmTitle => Translator.GetString("CarrierProfileViewLabels_EndAlarmDialog_Title");
        public string JournalTitle => Translator.GetString("CarrierProfileViewLabels_EndAlarmDialog_JournalTitle");
        public string ConditionPlan => Translator.GetString("CarrierProfileViewLabels_EndAlarmDialog_ConditionPlan");
        public string ConditionNoAction => Translator.GetString("CarrierProfileViewLabels_EndAlarmDialog_ConditionNoAction");
        public string ConditionOtherAction => Translator.GetString("CarrierProfileViewLabels_EndAlarmDialog_ConditionOtherAction");

        public string ArrivedAtCarrierTitle => Translator.GetString(LabelConstants.CarrierProfileViewLabels.AlarmDialog.Arrived);
        public string ContactedWithPersonText => Translator.GetString(LabelConstants.CarrierProfileViewLabels.AlarmDialog.ContactedWithPersonText);
        public string ArrivedAtCarrierButtonTitle => Translator.GetString(LabelConstants.CarrierProfileViewLabels.AlarmDialog.ArrivedButton);


        public string CallUnitText => Translator.GetString(LabelConstants.CarrierProfileViewLabels.AlarmDialog.CallUnitText);

        public string ContactAcceptedTitle => Translator.GetString("CarrierProfileViewLabels_ArrivedDialog_Title");
        /// <summary>
        /// Display texts only. The value that SendAtCarrier sends is the HealthCondition property,
        /// not any of these strings.
        /// </summary>
        public string HealthConditionAnxious => Translator.GetString("CarrierProfileViewLabels_ArrivedDialog_ConditionAnxious");
        public string AdditionalInfoHint => Translator.GetString("CarrierProfileViewLabels_ArrivedDialog_AdditionalInfoHint");
        public string HealthConditionCalm => Translator.GetString("CarrierProfileViewLabels_ArrivedDialog_ConditionCalm");
        public string RegisterSituationCheckBoxText => Translator.GetString("CarrierProfileViewLabels_ArrivedDialog_RegisterSituationCheckBoxText");
        public string HealthConditionIll => Translator.GetString("CarrierProfileViewLabels_ArrivedDialog_ConditionIll");
        public string ConsentingTitle => Translator.GetString("CarrierProfileViewLabels_ArrivedDialog_ConsentingTitle");
        public string ConditionTitle => Translator.GetString("GeneralLabels_Person");


        /// <summary>
        /// Forward dialog texts. The forwarding itself is done by SendForwardingUsersList over the
        /// three checked department lists.
        /// </summary>
        public string ForwardAlarmTitle => Translator.GetString("CarrierProfileViewLabels_AlarmDialog_Forward");
        public string ForwardAlarmToTitle => Translator.GetString("CarrierProfileViewLabels_AlarmDialog_ForwardTo");
        public string HandleSelfTitle => Translator.GetString("CarrierProfileViewLabels_AlarmDialog_HandleSelf");
        public string ContinueTitle => Translator.GetString("GeneralLabels_Continue");

        public string ContactQuestionText => Translator.GetString(LabelConstants.CarrierProfileViewLabels.AlarmDialog.ContactQuestion);

        public string ForwardInfoText => Translator.GetString(LabelConstants.CarrierProfileViewLabels.AlarmDialog.ForwardInfoText);
        /// <summary>
        /// CheckBoxYesTitle and CheckBoxNoTitle read the same keys as CommonYes and CommonNo.
        /// </summary>
        public string CheckBoxYesTitle => Translator.GetString("GeneralLabels_Yes");
        public string CheckBoxNoTitle => Translator.GetString("GeneralLabels_No");
        public string CheckBoxNeedAssistance => Translator.GetString(LabelConstants.CarrierProfileViewLabels.AlarmDialog.NeedAssistance);
        public string CheckBoxCouldNotAct => Translator.GetString(LabelConstants.CarrierProfileViewLabels.AlarmDialog.CouldNotAct);
        public string ForwardReason => Translator.GetString(LabelConstants.CarrierProfileViewLabels.AlarmDialog.ForwardReson);
        public string OtherReceiver => Translator.GetString(LabelConstants.CarrierProfileViewLabels.AlarmDialog.OtherReceiver);
        public string AskOthers => Translator.GetString(LabelConstants.CarrierProfileViewLabels.AlarmDialog.AskOthers);
        public string Landrescue => Translator.GetString(LabelConstants.CarrierProfileViewLabels.AlarmDialog.Landrescue);
        public string Police => Translator.GetString(LabelConstants.CarrierProfileViewLabels.AlarmDialog.Police);
        public string AlarmReceiverTitle => Translator.GetString("CarrierProfileViewLabels_Details_AlarmReceiverTitle");

        /// <summary>
        /// The titles from here on are the ones SetCurrentActionPlan assigns to CurrentPlanTitle.
        /// AHeadOfSearch and SearchStarted are the two used when no alarm is active.
        /// </summary>
        public string AHeadOfSearch => Translator.GetString("AlarmStatusLabels_AHeadOfSearch");
        public string GeoFenceAlarmAccepted => Translator.GetString("AlarmStatusLabels_GeoFenceAlarmAccepted");
        public string GeoFenceAlarmManageYourself => Translator.GetString("AlarmStatusLabels_GeoFenceAlarmManageYourself");
        public string GeoFenceAlarmRecevied => Translator.GetString("AlarmStatusLabels_GeoFenceAlarmRecevied");
        /// <summary>
        /// The HeartBeat titles serve the DeviceInactive alarm type, whose plans are the
        /// NoConnectionToDevice ones.
        /// </summary>
        public string HeartBeatAlarmAccepted => Translator.GetString("AlarmStatusLabels_HeartBeatAlarmAccepted");
        public string HeartBeatAlarmManageYourself => Translator.GetString("AlarmStatusLabels_HeartBeatAlarmManageYourself");
        public string HeartBeatAlarmRecevied => Translator.GetString("AlarmStatusLabels_HeartBeatAlarmRecevied");
        /// <summary>
        /// The Manual titles serve the DrugTest alarm type.
        /// </summary>
        public string ManualAlarmAccepted => Translator.GetString("AlarmStatusLabels_ManualAlarmAccepted");
        public string ManualAlarmManageYourself => Translator.GetString("AlarmStatusLabels_ManualAlarmManageYourself");
        public string ManualAlarmRecevied => Translator.GetString("AlarmStatusLabels_ManualAlarmRecevied");
        public string SearchStarted => Translator.GetString("AlarmStatusLabels_SearchStarted");
        public string LowBatteryAlarmAccepted => Translator.GetString("AlarmStatusLabels_LowBatteryAlarmAccepted");
        public string LowBatteryAlarmRecevied => Translator.GetString("AlarmStatusLabels_LowBatteryAlarmRecevied");
        public string LowBatteryAlarmManageYourself => Translator.GetString("AlarmStatusLabels_LowBatteryAlarmManageYourself");

        /// <summary>
        /// The ActiveAlarm titles serve the General alarm type.
        /// </summary>
        public string ActiveAlarmAccepted => Translator.GetString("AlarmStatusLabels_ActiveAlarmAccepted");
        public string ActiveAlarmRecevied => Translator.GetString("AlarmStatusLabels_ActiveAlarmRecevied");
        public string ActiveAlarmManageYourself => Translator.GetString("AlarmStatusLabels_ActiveAlarmManageYourself");

        public string ButtonAlarmAccepted => Translator.GetString("AlarmStatusLabels_ButtonAlarmAccepted");
        public string ButtonAlarmRecevied => Translator.GetString("AlarmStatusLabels_ButtonAlarmRecevied");
        public string ButtonAlarmManageYourself => Translator.GetString("AlarmStatusLabels_ButtonAlarmManageYourself");

        public string BeaconEnterAlarmAccepted => Translator.GetString("AlarmStatusLabels_BeaconEnterAlarmAccepted");
        public string BeaconEnterAlarmRecevied => Translator.GetString("AlarmStatusLabels_BeaconEnterAlarmRecevied");
        public string BeaconEnterAlarmManageYourself => Translator.GetString("AlarmStatusLabels_BeaconEnterAlarmManageYourself");

        public string BeaconExitAlarmAccepted => Translator.GetString("AlarmStatusLabels_BeaconExitAlarmAccepted");
        public string BeaconExitAlarmRecevied => Translator.GetString("AlarmStatusLabels_BeaconExitAlarmRecevied");
        public string BeaconExitAlarmManageYourself => Translator.GetString("AlarmStatusLabels_BeaconExitAlarmManageYourself");

        public string BedAlarmAccepted => Translator.GetString("AlarmStatusLabels_BedAlarmAccepted");
        public string BedAlarmRecevied => Translator.GetString("AlarmStatusLabels_BedAlarmRecevied");
        public string BedAlarmManageYourself => Translator.GetString("AlarmStatusLabels_BedAlarmManageYourself");

        public string DeviceOffAlarmAccepted => Translator.GetString("AlarmStatusLabels_DeviceOffAlarmAccepted");
        public string DeviceOffAlarmRecevied => Translator.GetString("AlarmStatusLabels_DeviceOffAlarmRecevied");
        public string DeviceOffAlarmManageYourself => Translator.GetString("AlarmStatusLabels_DeviceOffAlarmManageYourself");

        public string DeviceOnAlarmAccepted=> Translator.GetString("AlarmStatusLabels_DeviceOnAlarmAccepted");
        public string DeviceOnAlarmRecevied => Translator.GetString("AlarmStatusLabels_DeviceOnAlarmRecevied");
        public string DeviceOnAlarmManageYourself => Translator.GetString("AlarmStatusLabels_DeviceOnAlarmManageYourself");
        /// <summary>
        /// The Door titles serve the Door1 type. The Enuresis and Epilepsy titles serve their own
        /// types.
        /// </summary>
        public string DoorAlarmAccepted => Translator.GetString("AlarmStatusLabels_DoorAlarmAccepted");
        public string DoorAlarmRecevied => Translator.GetString("AlarmStatusLabels_DoorAlarmRecevied");
        public string DoorAlarmManageYourself => Translator.GetString("AlarmStatusLabels_DoorAlarmManageYourself");
        public string EnuresisAlarmAccepted => Translator.GetString("AlarmStatusLabels_EnuresisAlarmAccepted");
        public string EnuresisAlarmRecevied => Translator.GetString("AlarmStatusLabels_EnuresisAlarmRecevied");
        public string EnuresisAlarmManageYourself => Translator.GetString("AlarmStatusLabels_EnuresisAlarmManageYourself");
        public string EpilepsyAlarmAccepted => Translator.GetString("AlarmStatusLabels_EpilepsyAlarmAccepted");
        public string EpilepsyAlarmRecevied => Translator.GetString("AlarmStatusLabels_EpilepsyAlarmRecevied");
        public string EpilepsyAlarmManageYourself => Translator.GetString("AlarmStatusLabels_EpilepsyAlarmManageYourself");

        public string FallAlarmAccepted => Translator.GetString("AlarmStatusLabels_FallAlarmAccepted");
        public string FallAlarmRecevied => Translator.GetString("AlarmStatusLabels_FallAlarmRecevied");
        public string FallAlarmManageYourself => Translator.GetString("AlarmStatusLabels_FallAlarmManageYourself");

        public string FallDownAlarmAccepted => Translator.GetString("AlarmStatusLabels_FallDownAlarmAccepted");
        public string FallDownAlarmRecevied => Translator.GetString("AlarmStatusLabels_FallDownAlarmRecevied");
        public string FallDownAlarmManageYourself => Translator.GetString("AlarmStatusLabels_FallDownAlarmManageYourself");

        /// <summary>
        /// The Fire titles serve the Fire1 type; the Fire type itself gets no plan or title.
        /// </summary>
        public string FireAlarmAccepted => Translator.GetString("AlarmStatusLabels_FireAlarmAccepted");
        public string FireAlarmRecevied => Translator.GetString("AlarmStatusLabels_FireAlarmRecevied");
        public string FireAlarmManageYourself => Translator.GetString("AlarmStatusLabels_FireAlarmManageYourself");

        /// <summary>
        /// The GeofenceEnter titles pair with the InsideSecurityArea plans.
        /// </summary>
        public string GeofenceEnterAlarmAccepted => Translator.GetString("AlarmStatusLabels_GeofenceEnterAlarmAccepted");
        public string GeofenceEnterAlarmRecevied => Translator.GetString("AlarmStatusLabels_GeofenceEnterAlarmRecevied");
        public string GeofenceEnterAlarmManageYourself => Translator.GetString("AlarmStatusLabels_GeofenceEnterAlarmManageYourself");

        public string OverSpeedAlarmAccepted => Translator.GetString("AlarmStatusLabels_OverSpeedAlarmAccepted");
        public string OverSpeedAlarmRecevied => Translator.GetString("AlarmStatusLabels_OverSpeedAlarmRecevied");
        public string OverSpeedAlarmManageYourself => Translator.GetString("AlarmStatusLabels_OverSpeedAlarmManageYourself");

        public string SafetyAlarmAccepted => Translator.GetString("AlarmStatusLabels_SafetyAlarmAccepted");
        public string SafetyAlarmRecevied => Translator.GetString("AlarmStatusLabels_SafetyAlarmRecevied");
        public string SafetyAlarmManageYourself => Translator.GetString("AlarmStatusLabels_SafetyAlarmManageYourself");

        /// <summary>
        /// The Smoke titles serve the Smoke1 type; the Smoke type itself gets no plan or title.
        /// </summary>
        public string SmokeAlarmAccepted => Translator.GetString("AlarmStatusLabels_SmokeAlarmAccepted");
        public string SmokeAlarmRecevied => Translator.GetString("AlarmStatusLabels_SmokeAlarmRecevied");
        public string SmokeAlarmManageYourself => Translator.GetString("AlarmStatusLabels_SmokeAlarmManageYourself");


        #endregion
    }
}
