/*
 * Lets the user request a password reset for an e-mail address through the shared reset view
 * model. OnCreate clears the view model's Success flag, creates the progress dialog and then wires
 * events and bindings; OnResume clears the e-mail field and the flag again and hides the dialog.
 * The reset button sends the typed address to ResetPassword. The outcome comes back through bound
 * properties: IsLoading drives the dialog, Success shows a confirmation snackbar and
 * GeneralErrorMessage shows errors. NoHistory keeps the screen out of the back stack once the user
 * leaves it.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Helpers;
using GalaSoft.MvvmLight.Views;
using RendaVan.Service;
using RendaVan.Service.ViewModels;

namespace RendaVan.Droid.Activities.Login
{
    [Activity(Label = "Aterstall losenord", NoHistory = true, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ResetPasswordActivity : ActivityBase
    {
        #region Bindable Properties

        private bool _isLoading;
        private bool _successfulLogin;
        private string _errorMessageText;
        private ProgressDialog _progressDialog;
        /// <summary>
        /// Keeps every binding referenced for the activity's lifetime, so MvvmLight does not let
        /// them be collected.
        /// </summary>
        private readonly List<Binding> _bindings = new List<Binding>();

        #endregion Bindable Properties

        #region UI Accessors

        public CoordinatorLayout MainContent => FindViewById<CoordinatorLayout>(Resource.Id.coordinatorLayoutReset);
        public Button ResetPasswordButton => FindViewById<Button>(Resource.Id.resetPasswordButton);
        public EditText Email => FindViewById<EditText>(Resource.Id.emailInputText);
        public TextInputLayout EmailTextLayout => FindViewById<TextInputLayout>(Resource.Id.emailInputTextLayout);
        public TextView ResetPasswordTitleLabel => FindViewById<TextView>(Resource.Id.resetPasswordTitle);
        public TextView ResetPasswordSubtitleLabel => FindViewById<TextView>(Resource.Id.resetPasswordSubtitle);
        public Button BackButtonLabel => FindViewById<Button>(Resource.Id.backButtonLabelReset);

        #endregion UI Accessors

        #region ViewModel Interaction

        /// <summary>
        /// Resolved again on every read: it initializes App on first use and otherwise reads
        /// ResetPassword from App.Locator.
        /// </summary>
        public ResetPasswordViewModel ResetPasswordViewModel => !App.IsInitialized ? App.Init(Startup.Initialize()).ResetPassword : App.Locator.ResetPassword;

        #endregion ViewModel Interaction

        #region Helpers

        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }

            set
            {
                // True shows the dialog with the view model's loading title and message, leaving
                // the dialog at its default cancelable setting; false only hides it.
                if (value == true)
                {
                    _progressDialog.SetTitle(ResetPasswordViewModel.ResetPasswordLoadingTitle);
                    _progressDialog.SetMessage(ResetPasswordViewModel.ResetPasswordLoadingMessage);
                    _progressDialog.Indeterminate = false;
                    _progressDialog.Show();
                }
                else
                {
                    _progressDialog.Hide();
                }
                _isLoading = value;
            }
        }

        public bool Success
        {
            get
            {
                return _successfulLogin;
            }

            // Only true shows the success snackbar with ResetPasswordSuccessLabel; false is stored
            // silently, which is why OnCreate and OnResume reset the flag to false.
            set
            {
                if (value == true)
                {
                    var snackbar = Snackbar.Make(MainContent, ResetPasswordViewModel.ResetPasswordSuccessLabel, 6000); // 6 sec duration
                    snackbar.Show();
                }
                _successfulLogin = value;
            }
        }

        public string GeneralErrorMessage
        {
            get
            {
                return _errorMessageText;
            }

            set
            {
                // A null or empty value is stored without a snackbar, so clearing the error in the
                // view model shows nothing.
                if (!string.IsNullOrEmpty(value))
                {
                    var snackbar = Snackbar.Make(MainContent, value, 6000); // 6 sec duration
                    snackbar.Show();
                }
                _errorMessageText = value;
            }
        }

        #endregion Helpers

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ResetPassword);
            // Reset before SetupBindings so that the first value the Success binding pushes is
            // false and no stale success snackbar appears when the screen opens.
            ResetPasswordViewModel.Success = false;
            _progressDialog = new ProgressDialog(this);

            SetupEvents();
            SetupBindings();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // OnResume runs after OnCreate on every start, so the dialog already exists here. It
            // clears any typed address, resets Success and hides a dialog left over from before
            // the screen paused.
            Email.Text = String.Empty;
            ResetPasswordViewModel.Success = false;
            _progressDialog.Hide();
        }

        #region Setup

        private void SetupEvents()
        {
            // Back button logic
            BackButtonLabel.Click += BackToLoginButtonClick;

            // Email
            Email.FocusChange += Email_FocusChange;
            Email.TextChanged += (s, a) => { };

            //Reset password
            ResetPasswordButton.Click += ResetPasswordButton_Click;
        }

        #endregion Setup

        #region Event Handlers

        private void BackToLoginButtonClick(object sender, EventArgs e)
        {
            var loginIntent = new Intent(this, typeof(LoginActivity));
            // Opens the login screen; because of NoHistory, this screen is dropped once it is no
            // longer visible.
            StartActivity(loginIntent);
        }

        // Email focus change event handler
        private void Email_FocusChange(object sender, Android.Views.View.FocusChangeEventArgs e)
        {
            HideKeyboard(Email);
        }

        private async void ResetPasswordButton_Click(object sender, EventArgs e)
        {
            // Closes the keyboard before the request, so it is gone while the loading dialog
            // shows.
            HideKeyboard(Email);
            await ResetPasswordViewModel.ResetPassword(Email.Text);

            // Validation failures appear only through this snackbar, because no binding shows
            // EmailValidationErrorMessage on the e-mail input layout.
            if (!string.IsNullOrEmpty(ResetPasswordViewModel.EmailValidationErrorMessage))
            {
                var snackbar = Snackbar.Make(MainContent, ResetPasswordViewModel.EmailValidationErrorMessage, 6000); // 6 sec duration
                snackbar.Show();
            }
        }

        #endregion Event Handlers

        #region Bindings

        private void SetupBindings()
        {
            _bindings.Add(this.SetBinding(() => ResetPasswordViewModel.IsLoading, () => IsLoading, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => ResetPasswordViewModel.GeneralErrorMessage, () => GeneralErrorMessage, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => ResetPasswordViewModel.Success, () => Success, BindingMode.TwoWay));
            // SuccessText and ResetPasswordSubtitleLabel both write the subtitle text. At setup
            // the later binding's value stays; afterwards, whichever view model property changes
            // last is shown.
            _bindings.Add(this.SetBinding(() => ResetPasswordViewModel.SuccessText, () => ResetPasswordSubtitleLabel.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => ResetPasswordViewModel.ResetPasswordSubtitleLabel, () => ResetPasswordSubtitleLabel.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => ResetPasswordViewModel.ResetPasswordTitleLabel, () => ResetPasswordTitleLabel.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => ResetPasswordViewModel.EmailInputLabel, () => EmailTextLayout.Hint, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => ResetPasswordViewModel.BackButtonLabel, () => BackButtonLabel.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => ResetPasswordViewModel.ResetButtonLabel, () => ResetPasswordButton.Text, BindingMode.TwoWay));
        }

        #endregion Bindings

        #region Keyboard Helpers

        public void HideKeyboard(EditText editText)
        {
            var imm = (InputMethodManager)GetSystemService(InputMethodService);
            // Passes no flags, so the keyboard is hidden however it was shown.
            imm.HideSoftInputFromWindow(editText.WindowToken, 0);
        }

        public void ShowKeyboard(EditText editText)
        {
            var imm = (InputMethodManager)GetSystemService(InputMethodService);
            imm.ShowSoftInput(editText, ShowFlags.Implicit);
        }

        #endregion Keyboard Helpers


        #region Activity Saved Instance State Handling

        /// <summary>
        /// Leaving the override empty skips the base call, so nothing is saved when the activity
        /// could be recreated, including view hierarchy state such as the typed e-mail.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {
        }

        #endregion Activity Saved Instance State Handling
    }
}
