/*
 * Loads the alarm receiver details for one profile into a bindable property. Initialize records
 * the profile id and reads the saved user. When the device is online, it asks the service for the
 * details and flags Unauthorized if the response carries the unauthorized error code. When
 * offline, it sets the not-connected message, unless an earlier response already held that code.
 * IsLoading stays true for the whole call.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using Plugin.Connectivity;
using RendaVan.Domain;
using RendaVan.Service.Contracts;


namespace RendaVan.Service.ViewModels
{
    public class AlarmReceiverDetailsViewModel : BaseViewModel
    {
        private readonly IBravanexService _service;
        private APIResponseModel<LanroNor.Common.DTO.UserDTO> _alarmReceiver;

        public string AlarmSettings { get { return Translator.GetString("CarrierProfileViewLabels_Details_AlarmSettingsSection"); } }
        public string PhoneNumberTitle { get { return Translator.GetString("CarrierProfileViewLabels_Details_PhoneTitleText"); } }
        public string EmailTitle { get { return Translator.GetString("CarrierProfileViewLabels_Details_EmailTitleText"); } }

        public int ProfileId;
        public APIResponseModel<LanroNor.Common.DTO.UserDTO> AlarmReceiver
        {
            get { return _alarmReceiver; }
            set { Set(ref _alarmReceiver, value); }
        }

        public AlarmReceiverDetailsViewModel()
        {
            _service = SimpleIoc.Default.GetInstance<IBravanexService>();
        }

        public async Task Initialize(int profileId)
        {
            IsLoading = true;
            ProfileId = profileId;
            // The user is null when nothing is stored, and is passed on to the service as is.
            var user = GetSharedPreference<MobileUser>("SavedUserKey");
            if (CrossConnectivity.Current.IsConnected)
            {
                AlarmReceiver = await _service.GetAlarmReceiverDetailsAsync(profileId, user);
                // The null-conditional chain means a null response or a null error leaves
                // Unauthorized unchanged.
                if (AlarmReceiver?.Error?.ErrorCode == UnauthorizedText)
                {
                    Unauthorized = true;
                }
            }
            else if (AlarmReceiver?.Error?.ErrorCode == UnauthorizedText)
            {
                Unauthorized = true;
            }
            else
            {
                // Offline with no earlier unauthorized response, AlarmReceiver keeps whatever
                // value it had before.
                GeneralErrorMessage = NotConnectedErrorMessage;
            }
            IsLoading = false;
        }

    }
}
