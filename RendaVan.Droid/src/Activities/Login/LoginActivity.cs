/*
 * Collects a user name and password, can ask whether to use the test server, and hands the login
 * to the shared LoginViewModel. The outcome comes back through one-way MvvmLight bindings that
 * write into this activity's own properties. Their setters show the progress dialog or the error
 * alert, or open the second-factor, terms or home screen. The setters act only while this instance
 * is the static _current and, for most of them, resumed, so a login screen left in the back stack
 * stays quiet. OnCreate sets _current and builds the progress dialog before attaching the
 * bindings, and OnDestroy detaches them.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Views.InputMethods;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using RendaVan.Droid.Actvities;
using RendaVan.Droid.Common;
using RendaVan.Service;
using RendaVan.Service.ViewModels;
using System;
using System.Collections.Generic;

namespace RendaVan.Droid.Activities.Login
{
    /// <summary>
    /// User name and password login. Routes to the second-factor screen, the privacy terms or home
    /// from the LoginViewModel's one-shot flags.
    /// </summary>
    [Activity(Label = "Logga in", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class LoginActivity : BaseActivity
    {
        /// <summary>
        /// Tags the terms screen started from the GdprAccepted setter, so OnActivityResult reacts
        /// only to that screen's result.
        /// </summary>
        private const int GdprRequestCode = 1;

        /// <summary>
        /// The login view model is shared, so an older login screen left in the back stack would
        /// also see its flags; only the newest one acts on them.
        /// </summary>
        private static LoginActivity _current;

        #region Bindings

        /// <summary>
        /// Holds every binding made in SetupBindings; OnDestroy detaches each one so the shared
        /// view model stops writing into a destroyed screen.
        /// </summary>
        List<Binding> _bindings = new List<Binding>();

        #endregion Bindings

        #region Bindable Properties

        private bool _isLoading;
        /// <summary>
        /// True between OnResume and OnPause; the error, second-factor and home setters check it,
        /// so a paused screen neither shows alerts nor navigates.
        /// </summary>
        private bool _isResumed;
        /// <summary>
        /// Set when this screen opens MultifactorActivity and cleared in OnResume. Android delivers
        /// OnActivityResult before OnResume, so the flag is still set when a terms result arrives
        /// after a second-factor login.
        /// </summary>
        private bool _multifactorStarted;
        private bool _successfulLogin;
        private bool _multifactorEnabled;
        private bool _gdprAccepted = true;
        private string _errorMessageText;
        /// <summary>
        /// One dialog for the activity's whole life; IsLoading shows and hides it rather than
        /// creating new ones.
        /// </summary>
        private ProgressDialog _progressDialog;

        #endregion Bindable Properties

        #region UI Accessors

        public TextView WelcomeSubtitle => FindViewById<TextView>(Resource.Id.loginWelcomeSubtitle);
        public TextInputLayout UsernameTextLayout => FindViewById<TextInputLayout>(Resource.Id.usernameInputLayout);
        public EditText Username => FindViewById<EditText>(Resource.Id.usernameInput);
        public TextInputLayout PasswordTextLayout => FindViewById<TextInputLayout>(Resource.Id.passwordInputLayout);
        public EditText Password => FindViewById<EditText>(Resource.Id.passwordInput);
        public CheckBox RememberMe => FindViewById<CheckBox>(Resource.Id.rememberMeCheckBox);
        public Button LoginButton => FindViewById<Button>(Resource.Id.loginButton);
        public TextView ForgotPassword => FindViewById<TextView>(Resource.Id.forgotPasswordText);

        #endregion UI Accessors

        #region ViewModel Interaction

        /// <summary>
        /// Evaluated on every use: while App is not initialized it calls App.Init with
        /// Startup.Initialize() and returns that result's LogIn; otherwise it returns the locator's
        /// LogIn.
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
                // Title and message are read from the view model on each show. The cancel settings
                // stop back and outside taps from closing the dialog while the login runs. False
                // only hides the dialog, so the same one is reused next time. There is no
                // _isResumed check, so the dialog follows the view model even while paused.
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

        public string GeneralErrorMessage
        {
            get
            {
                return _errorMessageText;
            }

            set
            {
                // An empty or null message is stored without an alert. A non-empty one is stored
                // even when it is not shown, and it is shown only on the current, resumed screen.
                if (!string.IsNullOrEmpty(value) && _isResumed && _current == this)
                {
                    CommonHelpers.ShowAlertDialog(this, LoginViewModel.GeneralErrorHeading, value);
                }
                _errorMessageText = value;
            }
        }

        /// <summary>
        /// Raised true then false by the view model; true opens the second-factor screen.
        /// </summary>
        public bool MultifactorEnabled
        {
            get
            {
                return _multifactorEnabled;
            }

            set
            {
                // The flag is set before the start, so a later terms result is not taken for a
                // password login.
                if (value == true && _isResumed && _current == this)
                {
                    _multifactorStarted = true;
                    StartActivity(new Intent(this, typeof(MultifactorActivity)));
                }
                _multifactorEnabled = value;
            }
        }

        /// <summary>
        /// Raised false then true by the view model when the user has not accepted the terms yet;
        /// false opens the terms screen, also after a second-factor login.
        /// </summary>
        public bool GdprAccepted
        {
            get
            {
                return _gdprAccepted;
            }

            set
            {
                // Unlike the other setters this has no _isResumed check. After a second-factor
                // login this screen is paused behind MultifactorActivity and must still start the
                // terms screen, whose result comes back here.
                if (value == false && _current == this)
                {
                    StartActivityForResult(new Intent(this, typeof(GdprActivity)), GdprRequestCode);
                }
                _gdprAccepted = value;
            }
        }

        /// <summary>
        /// Raised true then false by the view model; true while this screen is shown opens home.
        /// After a second-factor login MultifactorActivity opens home instead.
        /// </summary>
        public bool SuccessfulLogin
        {
            get
            {
                return _successfulLogin;
            }

            set
            {
                if (value == true && _isResumed && _current == this)
                {
                    OpenHome();
                }
                _successfulLogin = value;
            }
        }

        #endregion Helpers

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Claimed before the bindings are attached, so the first values they push pass the
            // _current checks in the setters.
            _current = this;
            SetContentView(Resource.Layout.Login);
            // Created before SetupBindings because the IsLoading binding may call the setter
            // straight away.
            _progressDialog = new ProgressDialog(this);
            SetupEvents();
            SetupBindings();

            // A null or empty remembered name leaves the field and the check box as the layout
            // sets them.
            var rememberedUser = LoginViewModel.GetRememberedUser();
            if (!string.IsNullOrEmpty(rememberedUser))
            {
                Username.Text = rememberedUser;
                RememberMe.Checked = true;
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            _isResumed = true;
            // Being resumed again means any second-factor screen has been left, so a later terms
            // result is treated as a password login.
            _multifactorStarted = false;
        }

        protected override void OnPause()
        {
            // Cleared before base.OnPause, so the setters stop acting as soon as the screen starts
            // to leave.
            _isResumed = false;
            base.OnPause();
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Accepted terms after a password login; after a second-factor login the terms
            // screen's SuccessfulLogin signal has already opened home from MultifactorActivity.
            if (requestCode == GdprRequestCode && resultCode == Result.Ok && !_multifactorStarted)
            {
                OpenHome();
            }
        }

        protected override void OnDestroy()
        {
            // Clears the static slot only if this instance still owns it, so a newer login screen
            // created in the meantime keeps its claim.
            if (_current == this)
            {
                _current = null;
            }
            foreach (var binding in _bindings)
            {
                binding.Detach();
            }
            base.OnDestroy();
        }

        #region Login Event Handlers

        public void HideKeyboard(EditText editText)
        {
            var imm = (InputMethodManager)GetSystemService(InputMethodService);
            imm.HideSoftInputFromWindow(editText.WindowToken, 0);
        }

        private void OpenHome()
        {
            var homeIntent = new Intent(this, typeof(HomeActivity));
            // NewTask with ClearTask empties the task, so back from home cannot return to a login
            // screen; Finish also ends this instance.
            homeIntent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask | ActivityFlags.ClearTask);
            StartActivity(homeIntent);
            Finish();
        }

        #endregion Login Event Handlers

        #region Setup Methods

        private void SetupEvents()
        {
            LoginButton.Click += LoginButton_Click;
            ForgotPassword.Click += ForgotPassword_Click;
        }

        private async void LoginButton_Click(object sender, EventArgs e)
        {
            HideKeyboard(Password);
            // Null field text becomes an empty string, which skips the test-server question below.
            var username = Username.Text ?? string.Empty;

            // User names on the test server's address may log in there, if the user says so.
            if (!string.IsNullOrEmpty(username) && LoginViewModel.UseTestServer(username))
            {
                // The method returns as soon as the dialog is shown. The login then runs from
                // whichever button is tapped, and each button stores the test-server choice first.
                // Outside taps cannot close the dialog, but back can, and then no login starts.
                var alert = new AlertDialog.Builder(this);
                alert.SetTitle(LoginViewModel.TestServerDialogFragmentTitle);
                alert.SetMessage(LoginViewModel.TestServerDialogFragmentDescription);
                alert.SetPositiveButton(LoginViewModel.YesTitle, async (s, a) =>
                {
                    LoginViewModel.SetUseTestServer(true);
                    await Login(username);
                });
                alert.SetNegativeButton(LoginViewModel.NoTitle, async (s, a) =>
                {
                    LoginViewModel.SetUseTestServer(false);
                    await Login(username);
                });
                var dialog = alert.Create();
                dialog.Show();
                dialog.SetCanceledOnTouchOutside(false);
                return;
            }

            // The test server is switched off explicitly here, so a yes given for an earlier name
            // does not carry over.
            LoginViewModel.SetUseTestServer(false);
            await Login(username);
        }

        private async System.Threading.Tasks.Task Login(string username)
        {
            // An empty string forgets the remembered user name.
            LoginViewModel.SaveRememberUser(RememberMe.Checked ? username : string.Empty);
            // The remember choice is saved before the login call, so it is stored whether or not
            // the login succeeds.
            await LoginViewModel.Login(username, Password.Text);
        }

        private void ForgotPassword_Click(object sender, EventArgs e)
        {
            StartActivity(new Intent(this, typeof(ResetPasswordActivity)));
        }

        /// <summary>
        /// References are kept in _bindings so the bindings are not collected while the activity is
        /// alive.
        /// </summary>
        private void SetupBindings()
        {
            // These five view-model flags drive navigation through the setters above; each binding
            // copies the view-model value into the property whenever it changes.
            _bindings.Add(this.SetBinding(() => LoginViewModel.IsLoading, () => IsLoading, BindingMode.OneWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.GeneralErrorMessage, () => GeneralErrorMessage, BindingMode.OneWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.MultifactorEnabled, () => MultifactorEnabled, BindingMode.OneWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.GdprAccepted, () => GdprAccepted, BindingMode.OneWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.SuccessfulLogin, () => SuccessfulLogin, BindingMode.OneWay));

            // UI binding
            _bindings.Add(this.SetBinding(() => LoginViewModel.WelcomeSubtitleLabel, () => WelcomeSubtitle.Text, BindingMode.OneWay));
            // Hints, labels and validation errors all come from the view model; a null error
            // clears the field's error display.
            _bindings.Add(this.SetBinding(() => LoginViewModel.UsernameTextlayoutHintLabel, () => UsernameTextLayout.Hint, BindingMode.OneWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.PasswordTextlayoutHintLabel, () => PasswordTextLayout.Hint, BindingMode.OneWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.UsernameValidationErrorMessage, () => UsernameTextLayout.Error, BindingMode.OneWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.PasswordValidationErrorMessage, () => PasswordTextLayout.Error, BindingMode.OneWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.RememberMeLabel, () => RememberMe.Text, BindingMode.OneWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.LoginButtonTxt, () => LoginButton.Text, BindingMode.OneWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.ForgotPasswordLabel, () => ForgotPassword.Text, BindingMode.OneWay));
        }

        #endregion Setup Methods
    }
}
