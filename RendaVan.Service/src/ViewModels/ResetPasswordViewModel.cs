/*
 * Runs the password-reset screen. ResetPassword checks connectivity, validates the address through
 * ValidateInputFields, and calls ResetPasswordAsync on the injected service only when
 * EmailValidationErrorMessage stays empty. The outcome flows back through Success, which swaps
 * SuccessText from the subtitle to the success label, and through IsLoading and
 * GeneralErrorMessage. Labels are read from Translator on each access.
 */
using GalaSoft.MvvmLight.Ioc;
using RendaVan.Domain;
using Plugin.Connectivity;
using System.Linq.Expressions;
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace RendaVan.Service.ViewModels
{
    public class ResetPasswordViewModel : BaseViewModel
    {
        #region Fields
        private readonly IBravanexService _service;
        /// <summary>
        /// Starts false, so SuccessText shows the subtitle until a reset succeeds.
        /// </summary>
        private bool _success;
        private string _emailValidationErrorMessage;
        #endregion

        #region Constructor
        public ResetPasswordViewModel()
        {
            // Resolved from SimpleIoc, so IBravanexService must be registered before this
            // constructor runs; ViewModelLocator does that in its static constructor.
            _service = SimpleIoc.Default.GetInstance<IBravanexService>();
        }
        #endregion

        #region Data Properties
        public bool Success
        {
            get { return _success; }
            set
            {
                // Set returns true only when the value actually changes, so setting Success to its
                // current value neither notifies SuccessText nor clears IsLoading.
                if (Set(() => Success, ref _success, value))
                {
                    RaisePropertyChanged(() => SuccessText);
                    IsLoading = false;
                }
            }
        }

        public string SuccessText
        {
            get
            {
                if (!Success)
                {
                    return ResetPasswordSubtitleLabel;
                }
                else
                {
                    return ResetPasswordSuccessLabel;
                }
            }
        }

        /// <summary>
        /// Null or empty means the address passed validation; ResetPassword tests exactly that
        /// before calling the service.
        /// </summary>
        public string EmailValidationErrorMessage
        {
            get { return _emailValidationErrorMessage; }
            set { Set(ref _emailValidationErrorMessage, value); }
        }
        #endregion

        #region String Properties
        public string ResetPasswordTitleLabel
        {
            get
            {
                return Translator.GetString("ResetPasswordViewLabels_ResetPasswordTitleLabel");
            }
        }

        public string ResetPasswordSubtitleLabel
        {
            get
            {
                return Translator.GetString("ResetPasswordViewLabels_ResetPassswordSubtitleLabel");
            }
        }

        public string EmailInputLabel
        {
            get
            {
                return Translator.GetString("ResetPasswordViewLabels_EmailInputLabel");
            }
        }

        public string BackButtonLabel
        {
            get
            {
                return Translator.GetString("GeneralLabels_BackButton");
            }
        }

        public string ResetButtonLabel
        {
            get
            {
                return Translator.GetString("GeneralLabels_ResetButton");
            }
        }

        public string ResetPasswordLoadingTitle
        {
            get
            {
                return Translator.GetString("ResetPasswordViewLabels_ResetPasswordLoadingTitle");
            }
        }

        public string ResetPasswordLoadingMessage
        {
            get
            {
                return Translator.GetString("ResetPasswordViewLabels_ResetPasswordLoadingMessage");
            }
        }

        public string ResetPasswordSuccessLabel
        {
            get
            {
                return Translator.GetString("ResetPasswordViewLabels_ResetPasswordSuccessLabel");
            }
        }
        #endregion

        #region Methods
        public async Task ResetPassword(string email)
        {
            // When offline, validation is skipped entirely, so EmailValidationErrorMessage keeps
            // its previous value and only GeneralErrorMessage changes.
            if (CrossConnectivity.Current.IsConnected)
            {
                ValidateInputFields(email);

                if (string.IsNullOrEmpty(EmailValidationErrorMessage))
                {
                    IsLoading = true;
                    string exceptionMessage = null;
                    // Cleared first so that an error from an earlier attempt does not linger
                    // beside a new result.
                    GeneralErrorMessage = string.Empty;

                    try
                    {
                        APIResponseModel<bool> resetResult = await _service.ResetPasswordAsync(email);
                        // A false Result with no exception produces a fixed literal message
                        // instead of a translated one.
                        if (resetResult.Result)
                        {
                            Success = true;
                            // Raised again here because the setter skips notification when Success
                            // was already true.
                            RaisePropertyChanged(() => SuccessText);
                        }
                        else
                        {
                            IsLoading = false;
                            GeneralErrorMessage = "Något gick fel vid återställningen";
                        }
                    }
                    catch (Exception ex)
                    {
                        IsLoading = false;
                        // Only the message is kept; it is applied after the try block so that a
                        // thrown error ends up in GeneralErrorMessage.
                        exceptionMessage = ex.Message;
                    }

                    if (exceptionMessage != null)
                    {
                        IsLoading = false;
                        GeneralErrorMessage = exceptionMessage;
                    }
                    
                    // Reached after every outcome that got past validation, so the loading
                    // indicator is off whichever branch ran.
                    IsLoading = false;
                    exceptionMessage = null;
                }
            }
            else
            {
                GeneralErrorMessage = NotConnectedErrorMessage;
            }
        }

        public void ValidateInputFields(string text)
        {
            // Empty or null input takes the first branch, so EmailIsInValidFormat never receives
            // null from here, where Regex would throw.
            if (string.IsNullOrEmpty(text))
            {
                EmailValidationErrorMessage = EmailEmptyError;
            }
            else if (!EmailIsInValidFormat(text))
            {
                EmailValidationErrorMessage = EmailWrongFormatError;
            }
            else
            {
                EmailValidationErrorMessage = string.Empty;
            }
        }

        public static bool EmailIsInValidFormat(string email)
        {
            string RegexTemplate = @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
            return Regex.IsMatch(email, RegexTemplate) && Regex.Replace(email, RegexTemplate, string.Empty).Length == 0;
        }
        #endregion
    }
}
