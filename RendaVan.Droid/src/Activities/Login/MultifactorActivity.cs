/*
 * Collects the multi-factor secret for a login already under way and completes it through the
 * shared login view model. Bindings carry the loading flag, error message, labels, the pending
 * multi-factor token and the success flag from the view model into this activity. The login button
 * sends the bound token together with the typed secret to LoginMF. When the view model's
 * SuccessfulLogin becomes true, the bound setter opens HomeActivity, and OnDestroy detaches every
 * binding so a closed instance stops reacting.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using GalaSoft.MvvmLight.Views;
using RendaVan.Service;
using RendaVan.Service.ViewModels;
using System;
using System.Collections.Generic;

namespace RendaVan.Droid.Activities.Login
{
    [Activity(Label = "Multifaktor Logga in", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MultifactorActivity : ActivityBase
    {
        #region Bindings

        /// <summary>
        /// Keeps every binding referenced so it stays alive and so OnDestroy can detach each one.
        /// </summary>
        List<Binding> _bindings = new List<Binding>();

        #endregion Bindings

        #region Bindable Properties

        private bool _isLoading;
        private bool _successfulLogin;
        private string _errorMessageText;
        private string _multifactorToken;
        /// <summary>
        /// Created in OnCreate before SetupBindings, because the first IsLoading value pushed by
        /// the binding calls Show or Hide on it.
        /// </summary>
        private ProgressDialog _progressDialog;

        #endregion Bindable Properties

        #region UI Accessors

        public CoordinatorLayout MainContent => FindViewById<CoordinatorLayout>(Resource.Id.coordinatorLayoutMultifactor);
        public Button MultifactorLoginButton => FindViewById<Button>(Resource.Id.multifactorLoginButton);
        public EditText Secret => FindViewById<EditText>(Resource.Id.secretInputText);
        public TextInputLayout SecretTextLayout => FindViewById<TextInputLayout>(Resource.Id.secretInputTextLayout);
        public TextView MultifactorLoginTitleLabel => FindViewById<TextView>(Resource.Id.multifactorLoginTitle);
        public TextView MultifactorLoginSubtitleLabel => FindViewById<TextView>(Resource.Id.multifactorLoginTitle);
        public Button BackButtonLabel => FindViewById<Button>(Resource.Id.backButtonLabelLogin);

        #endregion UI Accessors

        #region ViewModel Interaction

        /// <summary>
        /// Resolved again on every read: it initializes App on first use and otherwise reads LogIn
        /// from App.Locator.
        /// </summary>
        public LoginViewModel LoginViewModel => !App.IsInitialized ? App.Init(Startup.Initialize()).LogIn : App.Locator.LogIn;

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
                // True shows an indeterminate dialog with the view model's loading title and
                // message. The dialog cannot be cancelled by the back key or an outside touch, so
                // the user waits for LoginMF; false only hides it.
                if (value == true)
                {
                    _progressDialog.SetTitle(LoginViewModel.LoginLoadingTitle);
                    _progressDialog.SetMessage(LoginViewModel.LoginLoadingMessage);
                    _progressDialog.Indeterminate = true;
                    _progressDialog.Show();
                    _progressDialog.SetCanceledOnTouchOutside(false);
                    _progressDialog.SetCancelable(false);
                }
                else
                {
                    _progressDialog.Hide();
                }
                _isLoading = value;
            }
        }

        public bool SuccessfulLogin
        {
            get
            {
                return _successfulLogin;
            }

            // Every true assignment starts a new HomeActivity, while false is only stored. This is
            // how the view model's success reaches navigation through the SuccessfulLogin binding.
            set
            {
                if (value == true)
                {
                    // Login has succeeded, start the home activity.
                    Intent loginIntent = new Intent(this, typeof(HomeActivity));
                    StartActivity(loginIntent);
                }
                _successfulLogin = value;
            }
        }

        /// <summary>
        /// Plain storage, filled by the binding from LoginViewModel.MultifactorToken and read back
        /// when the login button is pressed.
        /// </summary>
        public string MultifactorToken
        {
            get
            {
                return _multifactorToken;
            }
            set
            {
                _multifactorToken = value;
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
            // Inflating first lets SetupEvents and SetupBindings find the views; the dialog is
            // created before binding because the IsLoading setter needs it.
            SetContentView(Resource.Layout.Multifactor);
            _progressDialog = new ProgressDialog(this);
            SetupEvents();
            SetupBindings();
        }

        /// <summary>
        /// The shared view model outlives this screen, so its bindings are detached here; otherwise a
        /// later login would still open home from this closed screen.
        /// </summary>
        protected override void OnDestroy()
        {
            foreach (var binding in _bindings)
            {
                binding.Detach();
            }
            base.OnDestroy();
        }

        #region Login Event Handlers

        public void HideKeyboard(EditText editText)
        {
            // Passes no flags, so the keyboard is hidden however it was shown.
            var imm = (InputMethodManager)GetSystemService(InputMethodService);
            imm.HideSoftInputFromWindow(editText.WindowToken, 0);
        }

        public void ShowKeyboard(EditText editText)
        {
            var imm = (InputMethodManager)GetSystemService(InputMethodService);
            // Implicit marks the request as not explicitly made by the user, so the system may
            // hide the keyboard again on its own.
            imm.ShowSoftInput(editText, ShowFlags.Implicit);
        }

        #endregion Login Event Handlers

        #region Setup Methods

        private void SetupEvents()
        {
            // Login button
            MultifactorLoginButton.Click += MultifactorLoginButton_Click;

            // Back button logic
            BackButtonLabel.Click += BackToLoginButtonClick;

            // secret
            Secret.FocusChange += Secret_FocusChange;
            Secret.TextChanged += (s, a) => { };
        }

        private async void MultifactorLoginButton_Click(object sender, EventArgs e)
        {
            // The token comes from the bound view model value and the secret straight from the
            // text field. After LoginMF completes, success is reported through the SuccessfulLogin
            // binding rather than here.
            await LoginViewModel.LoginMF(MultifactorToken, Secret.Text);

            // A non-empty validation message is also shown as the input layout's error through its
            // binding; this snackbar repeats it.
            if (!string.IsNullOrEmpty(LoginViewModel.SecretValidationErrorMessage))
            {
                var snackbar = Snackbar.Make(MainContent, LoginViewModel.SecretValidationErrorMessage, 6000); // 6 sec duration
                snackbar.Show();
            }
        }

        // Secret focus change event handler
        private void Secret_FocusChange(object sender, Android.Views.View.FocusChangeEventArgs e)
        {
            // Runs when the field gains focus and when it loses it, so the keyboard is hidden
            // whenever focus moves to or from the secret field.
            HideKeyboard(Secret);
        }

        // back Button logic
        private void BackToLoginButtonClick(object sender, EventArgs e)
        {
            // Opens a new login screen without finishing this one or logging the user out, unlike
            // the GDPR screen's back button.
            var loginIntent = new Intent(this, typeof(LoginActivity));
            StartActivity(loginIntent);
        }

        private void SetupBindings()
        {
            _bindings.Add(this.SetBinding(() => LoginViewModel.IsLoading, () => IsLoading, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.GeneralErrorMessage, () => GeneralErrorMessage, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.LoginButtonTxt, () => MultifactorLoginButton.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.SecretValidationErrorMessage, () => SecretTextLayout.Error, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.SecretTextlayoutHintLabel, () => SecretTextLayout.Hint, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.BackButtonLabel, () => BackButtonLabel.Text, BindingMode.TwoWay));
            // Keeps MultifactorToken equal to the token the view model holds, which the login
            // click sends back together with the secret.
            _bindings.Add(this.SetBinding(() => LoginViewModel.MultifactorToken, () => MultifactorToken, BindingMode.TwoWay));
            // Opens home when the view model reports the completed multi-factor login.
            _bindings.Add(this.SetBinding(() => LoginViewModel.SuccessfulLogin, () => SuccessfulLogin, BindingMode.TwoWay));
        }

        #endregion Setup Methods
    }
}
