/*
 * Drives the login screen: it validates typed credentials, calls the service for a first login
 * step and, when needed, a multifactor second step and a terms-acceptance call, and exposes
 * translated labels for the view. Outcomes reach the view through property-change pulses:
 * SuccessfulLogin, MultifactorEnabled and GdprAccepted are each flipped to one value and straight
 * back, so an outcome raises notifications while the flag ends at its resting value. The
 * test-server choice must be set through SetUseTestServer before Login, because it selects the
 * server and is stamped onto the saved user. The user id kept from a login that still needs terms
 * acceptance is what AcceptGdpr sends later.
 */
using System;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using RendaVan.Domain;
using Plugin.Connectivity;

namespace RendaVan.Service.ViewModels
{
    public class LoginViewModel : BaseViewModel
    {
        private readonly IBravanexService _service;
        /// <summary>
        /// Set only by SetUseTestServer; passed to LoginAsync and assigned to the saved user's
        /// TestUser.
        /// </summary>
        private bool _useTestServer;
        private bool _successfulLogin;
        private bool _multifactorEnabled;
        /// <summary>
        /// Token returned by the first login step when multifactor is on, kept so the caller can
        /// hand it to LoginMF.
        /// </summary>
        private string _multifactorToken;
        private string _usernameMessage;
        private string _passwordMessage;
        private string _secretMessage;
        /// <summary>
        /// Filled only when a login reports that the terms are not accepted; AcceptGdpr sends this
        /// id.
        /// </summary>
        private int _userId;
        public string TestServerEmail = "@konto.se";
        /// <summary>
        /// Starts true so the false-then-true sequence in LoggedInUserGdprAccepted changes the
        /// value twice and raises two notifications.
        /// </summary>
        private bool _gdprAccepted = true;
        public LoginViewModel()
        {
            // Resolved from the MVVM Light container, so IBravanexService must be registered before
            // this view model is constructed.
            _service = SimpleIoc.Default.GetInstance<IBravanexService>();
        }

        public bool SuccessfulLogin
        {
            get { return _successfulLogin; }
            set
            {
                // The loading flag is cleared only when the value actually changes, so the pulses
                // in SuccessfulLogedin also stop the busy indicator.
                if (Set(() => SuccessfulLogin, ref _successfulLogin, value))
                {
                    IsLoading = false;
                }
            }
        }

        public bool MultifactorEnabled
        {
            get { return _multifactorEnabled; }
            set
            {
                if (Set(() => MultifactorEnabled, ref _multifactorEnabled, value))
                {
                    IsLoading = false;
                }
                _multifactorEnabled = value;
            }
        }

        public bool GdprAccepted
        {
            get { return _gdprAccepted; }
            set
            {
                if (Set(() => GdprAccepted, ref _gdprAccepted, value))
                {
                    IsLoading = false;
                }
                _gdprAccepted = value;
            }
        }


        public string MultifactorToken
        {
            get { return _multifactorToken; }
            set { Set(ref _multifactorToken, value); }
        }

        public string UsernameValidationErrorMessage
        {
            get { return _usernameMessage; }
            set { Set(ref _usernameMessage, value); }
        }

        public string PasswordValidationErrorMessage
        {
            get { return _passwordMessage; }
            set { Set(ref _passwordMessage, value); }
        }

        public string SecretValidationErrorMessage
        {
            get { return _secretMessage; }
            set { Set(ref _secretMessage, value); }
        }

        /// <summary>
        /// Each label is looked up on every read, so it reflects whatever Translator returns at
        /// that moment rather than a cached string.
        /// </summary>
        public string GeneralErrorHeading => Translator.GetString("LoginViewLabels_ErrorMessages_GeneralErroHeading");
        public string WelcomeSubtitleLabel => Translator.GetString("LoginViewLabels_WelcomeSubtitleLabel");
        public string RememberMeLabel => Translator.GetString("LoginViewLabels_RememberMeLabel");
        public string ForgotPasswordLabel => Translator.GetString("LoginViewLabels_ForgotPasswordLabel");
        public string LoginButtonTxt => Translator.GetString("LoginViewLabels_LoginButton");
        public string AcceptButtonTxt => Translator.GetString("LoginViewLabels_AcceptTermsButton");
        public string RejectButtonTxt => Translator.GetString("LoginViewLabels_RejectTermsButton");
        public string LoginCodeTwoFactorText => Translator.GetString("LoginViewLabels_LoginCodeTwoFactorText");
        public string TwoFactorDescription => Translator.GetString("LoginViewLabels_TwoFactorDescription");
        public string TwoFactorGoBack => Translator.GetString("LoginViewLabels_TwoFactorGoBack");
        public string DidNotGetCodeText => Translator.GetString("LoginViewLabels_DidNotGetCodeText");
        public string SendNewCodeText => Translator.GetString("LoginViewLabels_SendNewCodeText");

        public string UsernameTextlayoutHintLabel => Translator.GetString("LoginViewLabels_UsernameInputLabel");
        public string PasswordTextlayoutHintLabel => Translator.GetString("LoginViewLabels_PasswordInputLabel");
        public string SecretTextlayoutHintLabel => Translator.GetString("LoginViewLabels_SecretInputLabel");
        public string LoginLoadingMessage => Translator.GetString("LoginViewLabels_LoginLoadingMessage");
        public string LoginLoadingTitle => Translator.GetString("LoginViewLabels_LoginLoadingTitle");
        public string AcceptLoadingMessage => Translator.GetString("LoginViewLabels_AcceptLoadingMessage");
        public string AcceptLoadingTitle => Translator.GetString("LoginViewLabels_AcceptLoadingTitle");

        public string GdprTermsIntro => Translator.GetString("LoginViewLabels_AcceptTermsIntro");
        public string GdprTermsSubIntro => Translator.GetString("LoginViewLabels_AcceptTermsSubIntro");
        public string GdprTermsListItem1 => Translator.GetString("LoginViewLabels_AcceptTermsListItem1");
        public string GdprTermsListItem2 => Translator.GetString("LoginViewLabels_AcceptTermsListItem2");
        public string GdprTermsListItem3 => Translator.GetString("LoginViewLabels_AcceptTermsListItem3");
        public string GdprTermsListItem4 => Translator.GetString("LoginViewLabels_AcceptTermsListItem4");
        public string GdprTermsListItem5 => Translator.GetString("LoginViewLabels_AcceptTermsListItem5");
        public string GdprTermsListItem6 => Translator.GetString("LoginViewLabels_AcceptTermsListItem6");
        public string GdprTermsListItem7 => Translator.GetString("LoginViewLabels_AcceptTermsListItem7");
        public string GdprTermsFinal => Translator.GetString("LoginViewLabels_AcceptTermsFinal");
        public string GdprTermsButtonDesc => Translator.GetString("LoginViewLabels_AcceptTermsButtonDescription");


        public string DeviceNotSupported => Translator.GetString("LoginViewLabels_ErrorMessages_DeviceNotSupported");
        public string UsernameEmptyError => Translator.GetString("LoginViewLabels_ErrorMessages_UsernameEmptyError");
        public string UsernameToShortError => Translator.GetString("LoginViewLabels_ErrorMessages_UsernameToShortError");
        public string PasswordEmptyError => Translator.GetString("LoginViewLabels_ErrorMessages_PasswordEmptyError");
        public string PasswordToShortError => Translator.GetString("LoginViewLabels_ErrorMessages_PasswordToShortError");
        public string SecretEmptyError => Translator.GetString("LoginViewLabels_ErrorMessages_SecretEmptyError");
        public string PasswordIncludesSpace => Translator.GetString("LoginViewLabels_ErrorMessages_PasswordIncludesSpace");
        public string UsernameIncludesSpace => Translator.GetString("LoginViewLabels_ErrorMessages_UsernameIncludesSpace");
        public string BackButtonLabel => Translator.GetString("GeneralLabels_BackButton");
        public string YesTitle => Translator.GetString("GeneralLabels_Yes");
        public string NoTitle => Translator.GetString("GeneralLabels_No");
        public string TestServerDialogFragmentTitle => Translator.GetString("LoginViewLabels_TestServerDialogFragment_Title");
        public string TestServerDialogFragmentDescription => Translator.GetString("LoginViewLabels_TestServerDialogFragment_Description");

        public async Task Login(string username, string password)
        {
            // Both fields are checked independently, so an empty username and an empty password
            // are reported together; the call stops here if either message is set.
            ValidateInput(username, password);

            if (!string.IsNullOrEmpty(UsernameValidationErrorMessage) || !string.IsNullOrEmpty(PasswordValidationErrorMessage))
            {
                return;
            }

            // Offline is reported through the shared general error and no request is made.
            if (!CrossConnectivity.Current.IsConnected)
            {
                GeneralErrorMessage = NotConnectedErrorMessage;
                return;
            }

            // Flags and messages are reset before the request so an earlier attempt's error or
            // token does not linger; setting a flag that is already false raises nothing.
            IsLoading = true;
            SuccessfulLogin = false;
            MultifactorEnabled = false;
            GeneralErrorMessage = string.Empty;
            MultifactorToken = string.Empty;
            try
            {
                var loginResponse = await _service.LoginAsync(username, password, _useTestServer);

                // Branches are tested in order: a missing user name wins over everything,
                // including any Error, and multifactor is checked before terms acceptance, so for
                // multifactor users the terms check happens in LoginMF.
                if (string.IsNullOrEmpty(loginResponse?.Result?.UserName))
                {
                    GeneralErrorMessage = Translator.GetString("LoginViewLabels_ErrorMessages_WrongCredentialsError");
                }
                else if (loginResponse?.Result?.MultifactorEnabled == true)
                {
                    // The token is stored before the pulse so a view reacting to
                    // MultifactorEnabled can read it; the flag goes true then false, leaving it
                    // false for the next attempt.
                    MultifactorToken = loginResponse.Result.MultifactorToken;
                    MultifactorEnabled = true;
                    MultifactorEnabled = false;
                }
                else if (loginResponse?.Result?.PulPolicyAccepted == false)
                {
                    LoggedInUserGdprAccepted(loginResponse);
                }
                else if (loginResponse?.Result != null && !string.IsNullOrEmpty(loginResponse.Result.UserName) && loginResponse.Error == null)
                {
                    SuccessfulLogedin(loginResponse);
                }
                else
                { 
                    MultifactorToken = string.Empty;
                    // Reached when a user name came back but Error is set; the error text is used
                    // as a translation key.
                    GeneralErrorMessage = Translator.GetString(loginResponse.Error.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the service call ends here, and its message is shown
                // unchanged.
                GeneralErrorMessage = ex.Message;
            }

            // Runs after every branch and after the catch, so the busy indicator is cleared
            // however the request ended.
            IsLoading = false;
        }

        /// <summary>
        /// Handles a login whose user has not accepted the terms: the user is still saved and the
        /// id kept for AcceptGdpr, then GdprAccepted is pulsed false and back to true.
        /// </summary>
        private void LoggedInUserGdprAccepted(APIResponseModel<MobileUser> userResult)
        {
            var currentUser = userResult.Result;
            //Om anvandare loggar in - satt anvandaren som anvaender den sparas 

            currentUser.TestUser = _useTestServer;
            // The saved user carries the server flag that was in effect at login.
            SaveSharedPreference("SavedUserKey", currentUser);

            _userId = userResult.Result.Id;
            GdprAccepted = false;
            GdprAccepted = true;
        }

        /// <summary>
        /// Saves the user the same way, then pulses SuccessfulLogin true and back to false; the
        /// change to true also clears IsLoading through the property setter.
        /// </summary>
        private void SuccessfulLogedin(APIResponseModel<MobileUser> userResult)
        {
            var currentUser = userResult.Result;
            //Om anvandare loggar in - satt anvandaren som anvaender den sparas 

            currentUser.TestUser = _useTestServer;
            SaveSharedPreference("SavedUserKey", currentUser);

            SuccessfulLogin = true;
            SuccessfulLogin = false;
        }


        /// <summary>
        /// Returns true only when the service reports acceptance; offline returns false without
        /// setting any message, and a false or missing result takes its error key from the
        /// response's Error.
        /// </summary>
        public async Task<bool> AcceptGdpr()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                IsLoading = true;
                GeneralErrorMessage = string.Empty;
                try
                {
                    var gdprResponse = await _service.AcceptGdprTerms(_userId);
                    if (gdprResponse?.Result != null)
                    {
                        if (gdprResponse.Result)
                        {
                            IsLoading = false;
                            return true;
                        }
                    }
                    IsLoading = false;
                    GeneralErrorMessage = Translator.GetString(gdprResponse.Error.ErrorMessage);
                    return false;
                }
                catch (Exception ex)
                {
                    IsLoading = false;
                    GeneralErrorMessage = ex.Message;
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Second login step, where token is the value kept in MultifactorToken by Login and secret
        /// is the code the user entered; unlike Login, it returns without a message when offline.
        /// </summary>
        public async Task LoginMF(string token, string secret)
        {
            ValidateInput(secret);

            if (!string.IsNullOrEmpty(SecretValidationErrorMessage))
            {
                return;
            }

            if (!CrossConnectivity.Current.IsConnected)
            {
                return;
            }

            IsLoading = true;
            SuccessfulLogin = false;
            GeneralErrorMessage = string.Empty;
            try
            {
                var loginResponse = await _service.LoginStep2Async(token, secret);

                // Same order of checks as Login without the multifactor branch, so a user who
                // still has to accept the terms is routed to LoggedInUserGdprAccepted here.
                if (string.IsNullOrEmpty(loginResponse?.Result?.UserName))
                {
                    GeneralErrorMessage = Translator.GetString("LoginViewLabels_ErrorMessages_WrongCredentialsError");
                }
                else if (loginResponse?.Result?.PulPolicyAccepted == false)
                {
                    LoggedInUserGdprAccepted(loginResponse);
                }
                else if (loginResponse?.Result != null && !string.IsNullOrEmpty(loginResponse.Result.UserName) && loginResponse.Error == null)
                {
                    SuccessfulLogedin(loginResponse);
                }
                else
                {
                    IsLoading = false;
                    GeneralErrorMessage = Translator.GetString(loginResponse.Error.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                IsLoading = false;
                GeneralErrorMessage = ex.Message;
            }

            IsLoading = false;
        }



        public bool UseTestServer(string username)
        {
            return username.EndsWith(TestServerEmail, StringComparison.OrdinalIgnoreCase);
        }

        public void SetUseTestServer(bool useTestServer)
        {
            _useTestServer = useTestServer;
        }

        /// <summary>
        /// Checks only for null or empty, so a value made of spaces passes; a valid field clears
        /// its earlier message.
        /// </summary>
        private void ValidateInput(string username, string password)
        {
            if (string.IsNullOrEmpty(username))
            {
                UsernameValidationErrorMessage = UsernameEmptyError;
            }
            else
            {
                UsernameValidationErrorMessage = string.Empty;
            }

            if (string.IsNullOrEmpty(password))
            {
                PasswordValidationErrorMessage = PasswordEmptyError;
            }
            else
            {
                PasswordValidationErrorMessage = string.Empty;
            }
        }

        /// <summary>
        /// Same rule for the multifactor secret; LoginMF reads SecretValidationErrorMessage right
        /// after this call.
        /// </summary>
        private void ValidateInput(string mfSecret)
        {
            if (string.IsNullOrEmpty(mfSecret))
            {
                SecretValidationErrorMessage = SecretEmptyError;
            }
            else
            {
                SecretValidationErrorMessage = string.Empty;
            }
        }

        /// <summary>
        /// Stored through the service under RememberUserCheckboxKey; GetRememberedUser reads the
        /// same key back.
        /// </summary>
        public void SaveRememberUser(string userEmail)
        {
            _service.SaveSharedPreference("RememberUserCheckboxKey", userEmail);
        }

        public string GetRememberedUser()
        {
            return _service.GetSharedPreference<string>("RememberUserCheckboxKey");
        }

    }
}
