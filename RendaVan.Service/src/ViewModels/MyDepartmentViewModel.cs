/*
 * Loads one department's carriers and alarm receivers for display, and fetches a single carrier's
 * details on demand. Initialize starts three requests together: the carrier list, the user list
 * and GetActiveAlarms. It waits for all of them, fills the bound lists, and then reports one
 * outcome through the inherited Unauthorized and GeneralErrorMessage state. GetCarrier is separate
 * from that flow and only needs the service resolved in the constructor.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using LanroNor.Common.DTO;
using MvvmHelpers;
using Plugin.Connectivity;
using RendaVan.Domain;

#endregion

namespace RendaVan.Service.ViewModels
{
    public class MyDepartmentViewModel : BaseViewModel
    {
        #region Fields

        private readonly IBravanexService _service;

        private List<CarrierMinDTO> _carriers;

        private List<UserMinDTO> _alarmReceivers;
        /// <summary>
        /// Subset of _alarmReceivers whose IsActive is true, rebuilt each time Initialize runs.
        /// </summary>
        private List<UserMinDTO> _activeAlarmReceivers;
        /// <summary>
        /// These labels are looked up through Translator on each read, so they follow the current
        /// translation rather than a value fixed at construction.
        /// </summary>
        public string LoadingText => Translator.GetString("MyDepartmentViewLabels_LoadingText");
        public string HouseTitleLabel => Translator.GetString("MyDepartmentsViewLabels_House");
        public string FloorTitleLabel => Translator.GetString("MyDepartmentsViewLabels_Floor");
        public string SectionTitleLabel => Translator.GetString("MyDepartmentsViewLabels_Section");

        public string AdminText => Translator.GetString("MyDepartmentViewLabels_Admin");

        public string CarriersHeaderTitle => Translator.GetString("MyDepartmentViewLabels_CarrierSection");

        public string AlarmReceiversHeaderTitle => Translator.GetString("MyDepartmentViewLabels_LarmReceiverSection");

        public string AlarmDeclinedTitle => Translator.GetString("MyDepartmentViewLabels_AlarmDeclinedTitle");

        public int DepartmentId { get; set; }

        #endregion

        #region Properties

        public List<CarrierMinDTO> Carriers
        {
            get { return _carriers; }
            set { Set(ref _carriers, value); }
        }

        public List<UserMinDTO> AlarmReceivers
        {
            get { return _alarmReceivers; }
            set { Set(ref _alarmReceivers, value); }
        }

        public List<UserMinDTO> ActiveAlarmReceivers
        {
            get { return _activeAlarmReceivers; }
            set { Set(ref _activeAlarmReceivers, value); }
        }

        #endregion

        public bool HasData { get; set; }
        public List<AlarmMinDTO> AlarmList { get; set; }
        /// <summary>
        /// Resolves the service from the SimpleIoc default container, so IBravanexService must be
        /// registered there before this view model is created.
        /// </summary>
        public MyDepartmentViewModel()
        {
            _service = SimpleIoc.Default.GetInstance<IBravanexService>();
        }

        public async Task Initialize(int departmentId)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                IsLoading = true;
                DepartmentId = departmentId;
                var user = GetSharedPreference<MobileUser>("SavedUserKey");
                var carrierResponse = _service.GetCarriersForDepartment(DepartmentId, user);
                var usersResponse = _service.GetUsersForDepartment(DepartmentId, user);
                var alarmResponse = GetActiveAlarms();
                // The three requests run concurrently, and awaiting WhenAll lets the .Result reads
                // below complete without blocking. If any of them throws, WhenAll rethrows here
                // and none of the lists below is assigned.
                await Task.WhenAll(carrierResponse, usersResponse, alarmResponse);

                // Lists are assigned before any error check, so a failed request still leaves an
                // empty list rather than null for the view to bind to.
                Carriers = carrierResponse?.Result?.Result?.Records?.ToList() ?? new List<CarrierMinDTO>();
                AlarmReceivers = usersResponse?.Result?.Result?.Records?.ToList() ?? new List<UserMinDTO>();
                ActiveAlarmReceivers = AlarmReceivers.FindAll(a => a.IsActive);
                IsLoading = false;
                // Checks run in priority order and the first match returns: unauthorized on either
                // request, then both results missing, then only users, then only carriers. For
                // example, a null users result with a valid carrier result gives the
                // alarm-receivers message.
                if (carrierResponse.Result?.Error?.ErrorCode == UnauthorizedText || usersResponse.Result?.Error?.ErrorCode == UnauthorizedText)
                {
                    Unauthorized = true;
                    return;
                }

                if (carrierResponse.Result?.Result == null && usersResponse.Result?.Result == null)
                {
                    GeneralErrorMessage = "Kunde inte hämta information om avdelningen. Var god försök igen senare!";
                    return;
                }

                if (usersResponse.Result?.Result == null)
                {
                    GeneralErrorMessage = "Kunde inte hämta larmmottagare just nu. Var god försök igen senare!";
                    return;
                }

                if (carrierResponse.Result?.Result == null)
                {
                    GeneralErrorMessage = "Kunde inte hämta brukare just nu. Var god försök igen senare!";
                    return;
                }
            }
            else
            {
                GeneralErrorMessage = NotConnectedErrorMessage;
            }
        }

        /// <summary>
        /// Clears GeneralErrorMessage when it starts, which happens before Initialize's checks run,
        /// so the messages Initialize sets afterwards are the ones that remain. AlarmList keeps its
        /// previous value when the response has no Result.
        /// </summary>
        public async Task GetActiveAlarms()
        {
            GeneralErrorMessage = string.Empty;
            var responseModel = await _service.GetActiveAlarmsAsync(CurrentUser);
            if (responseModel?.Error?.ErrorCode == UnauthorizedText)
            {
                Unauthorized = true;
            }

            if (responseModel?.Result != null)
            {
                AlarmList = new List<AlarmMinDTO>(responseModel.Result);
            }
         
        }

        /// <summary>
        /// Returns the carrier's details, or null when offline, unauthorized or the response has no
        /// Result. Each null case sets Unauthorized or GeneralErrorMessage so the caller can tell
        /// why.
        /// </summary>
        public async Task<CarrierDTO> GetCarrier(int carrierId)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                var carrierResponse = await _service.GetCarrierDetailsAsync(carrierId);
                if (carrierResponse?.Error?.ErrorCode == UnauthorizedText)
                {
                    Unauthorized = true;
                    return null;
                }

                if (carrierResponse.Result == null)
                {
                    GeneralErrorMessage = "Kunde inte hämta brukare just nu. Var god försök igen senare!";
                    return null;
                }

                return carrierResponse?.Result;
            }
            GeneralErrorMessage = NotConnectedErrorMessage;
            return null;
        }
    }
}
