/*
 * Shared base for view models that exposes translated labels, bindable loading, error and
 * authorization flags, and stored data kept through the service. The constructor resolves the
 * service and translator from the container and selects the test server when the stored user is a
 * test user. The logged-in user is stored as JSON under "SavedUserKey", which is the only key the
 * preference methods act on. Declined alarm ids are kept by the service under "DeclinedAlarmsKey"
 * and updated by reading, changing and saving the whole list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using Newtonsoft.Json;
using RendaVan.Domain;
using RendaVan.Service.Contracts;
using Plugin.Connectivity;

namespace RendaVan.Service.ViewModels
{

    public class BaseViewModel : ViewModelBase
    {
        public ITranslator Translator;
        /// <summary>
        /// Each label is looked up through Translator on every read, using whatever translator the
        /// field holds at that moment.
        /// </summary>
        public string OKLabel { get { return Translator.GetString("GeneralLabels_OK"); } }
        public string TableCellId { get { return Translator.GetString("GeneralLabels_TableCellId"); } }
        public string CommonLoading { get { return Translator.GetString("GeneralLabels_Loading"); } }
        public string CouldntSendInformation { get { return Translator.GetString("GeneralLabels_CouldntSendInformation"); } }
        public string FetchingData { get { return Translator.GetString("GeneralLabels_FetchingData"); } }
        public string AppVersionBase { get { return Translator.GetString("GeneralLabels_AppVersionBase"); } }
        public string NotConnectedErrorMessage { get { return Translator.GetString("GeneralLabels_NotConnectedErrorMessage"); } }
        public string LoggingIn { get { return Translator.GetString("SplashScreenViewLabels_LoggingIn"); } }
        /// <summary>
        /// Derived view models compare service error codes against this text to set Unauthorized.
        /// </summary>
        public string UnauthorizedText = "Unauthorized";

        /// <summary>
        /// Each read fetches the list from the service again, with no cached copy.
        /// </summary>
        public List<int> DeclinedAlarms { get { return _service.GetSharedPreference<List<int>>("DeclinedAlarmsKey"); } }

        private bool _modalIsLoading;
        private bool _isLoading;
        private bool _unauthorized;

        /// <summary>
        /// The title starts as the fixed text "Error", not as a translated label.
        /// </summary>
        private string _errorTitle = "Error";
        private string _errorMessage = string.Empty; 
        private string _modalLoadingMessage = string.Empty;
        private readonly IBravanexService _service;

        public string CouldnotLoadPage { get { return Translator.GetString("ErrorMessages_CouldnotLoadPage"); } }
        public string NoConnection { get { return Translator.GetString("ErrorMessages_NoConnection"); } }
        public string UnhandledException { get { return Translator.GetString("ErrorMessages_UnhandledException"); } }
        public string EmailEmptyError { get { return Translator.GetString("ResetPasswordPage_EmailEmptyError"); } }
        public string EmailWrongFormatError { get { return Translator.GetString("ResetPasswordPage_EmailWrongFormatError"); } }


        public bool ModalIsLoading
        {
            get { return _modalIsLoading; }
            set { Set(ref _modalIsLoading, value); }
        }
        public bool Unauthorized
        {
            get { return _unauthorized; }
            set { Set(ref _unauthorized, value); }
        }
        public string GeneralErrorTitle
        {
            get { return _errorTitle; }
            set { Set(ref _errorTitle, value); }
        }
        public string GeneralErrorMessage
        {
            get { return _errorMessage; }
            set { Set(ref _errorMessage, value); }
        }
        public string ModalLoadingMessage
        {
            get { return _modalLoadingMessage; }
            set { Set(ref _modalLoadingMessage, value); }
        }
        public bool IsLoading
        {
            get { return _isLoading; }
            set { Set(ref _isLoading, value); }
        }

        public BaseViewModel()
        {
            _service = SimpleIoc.Default.GetInstance<IBravanexService>();
            Translator = SimpleIoc.Default.GetInstance<ITranslator>();
            // CurrentUser reads through _service, so _service must be assigned first; with no
            // stored user, the null falls back to false.
            _service.SetUseTestServer(CurrentUser?.TestUser ?? false);
        }

        /// <summary>
        /// Get key/value pair from device
        /// </summary>
        public T GetSharedPreference<T>(string key)
        {
            // Only "SavedUserKey" is handled; any other key returns default(T), for example null
            // for a class or 0 for int.
            if (key == "SavedUserKey")
            {
                var storedUser = _service.GetLoggedInUser();
                // Null or empty stored text returns default(T) without parsing.
                return string.IsNullOrEmpty(storedUser) ? default(T) : JsonConvert.DeserializeObject<T>(storedUser);
            }
            return default(T);
        }

        /// <summary>
        /// Save key/value pair to device
        /// </summary>
        public void SaveSharedPreference<T>(string key, T value)
        {
            // Values for any other key are dropped without being stored.
            if (key == "SavedUserKey")
            {
                _service.SaveLoggedInUser(JsonConvert.SerializeObject(value));
            }
        }

        /// <summary>
        /// Get current user
        /// </summary>
        public MobileUser CurrentUser
        {
            get
            {
                // Every read fetches and deserializes the stored user again, so changes saved
                // elsewhere show up on the next read.
                return GetSharedPreference<MobileUser>("SavedUserKey");
            }
        }

        public async Task LogOutUser(MobileUser user)
        {
            // Offline, nothing is sent and the stored user is kept; only the error message is set.
            if (CrossConnectivity.Current.IsConnected)
            {
                // This message is a fixed literal rather than a translated label.
                ModalLoadingMessage = "Loggar ut dig";
                ModalIsLoading = true;

                // The session ends on the server too; whatever it answers, the user is logged out here.
                await _service.LogOutAsync(user);
                // This runs only after LogOutAsync completes. string.Empty is serialized to JSON
                // before storage, so the stored text is the JSON form of an empty string.
                SaveSharedPreference<string>("SavedUserKey", string.Empty);
                ModalIsLoading = false;
            }
            else
            {
                GeneralErrorMessage = NotConnectedErrorMessage;
            }

        }

        public void AddDeclinedAlarm(int alarmId)
        {
            var declinedAlarms = _service.GetSharedPreference<List<int>>("DeclinedAlarmsKey");
            // The Contains check keeps each id once and saves only on change, e.g. with [3, 7],
            // adding 7 saves nothing, while adding 9 stores [3, 7, 9].
            if (!declinedAlarms.Contains(alarmId))
            {
                declinedAlarms.Add(alarmId);
                _service.SaveSharedPreference<List<int>>("DeclinedAlarmsKey", declinedAlarms);
            }
        }

        public void RemoveDeclinedAlarm(int alarmId)
        {
            var declinedAlarms = _service.GetSharedPreference<List<int>>("DeclinedAlarmsKey");
            // The list is saved only when the id was present; Remove drops its single stored
            // occurrence.
            if (declinedAlarms.Contains(alarmId))
            {
                declinedAlarms.Remove(alarmId);
                _service.SaveSharedPreference<List<int>>("DeclinedAlarmsKey", declinedAlarms);
            }
        }
    }
}
