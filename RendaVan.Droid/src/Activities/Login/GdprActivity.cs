/*
 * Shows the GDPR terms screen. Its texts, button labels, loading flag and error message all come
 * from the shared login view model through MvvmLight bindings. OnCreate inflates the layout,
 * creates the progress dialog, wires the two buttons and then binds, in that order: the handlers
 * and bindings look up views in the inflated layout, and the IsLoading setter uses the dialog.
 * Accepting records consent in the view model, toggles its SuccessfulLogin flag, returns Ok and
 * closes the screen. Going back opens the login screen and logs the current user out.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Views;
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
    public class GdprActivity : ActivityBase
    {
        #region Bindings

        /// <summary>
        /// Keeps every binding from SetupBindings referenced for the activity's lifetime, because
        /// MvvmLight bindings held in no field can be garbage collected and stop updating.
        /// </summary>
        List<Binding> _bindings = new List<Binding>();

        #endregion Bindings

        #region Bindable Properties

        private bool _isLoading;
        private string _errorMessageText;
        /// <summary>
        /// Created in OnCreate before the bindings are set, because the IsLoading setter calls Hide
        /// on it as soon as a false value arrives.
        /// </summary>
        private ProgressDialog _progressDialog;

        #endregion Bindable Properties

        #region UI Accessors

        /// <summary>
        /// Each accessor calls FindViewById on every read, so it returns null until SetContentView
        /// has inflated the Gdpr layout.
        /// </summary>
        public CoordinatorLayout MainContent => FindViewById<CoordinatorLayout>(Resource.Id.gdprContent);
        public Button AcceptGdprButton => FindViewById<Button>(Resource.Id.acceptGdprButton);
        public TextInputLayout SecretTextLayout => FindViewById<TextInputLayout>(Resource.Id.secretInputTextLayout);

        public TextView GdprTermsIntro => FindViewById<TextView>(Resource.Id.gdprTermsInfoText);
        public TextView GdprTermsSubIntro => FindViewById<TextView>(Resource.Id.gdprTermsSubInfoText);
        public TextView GdprTermsListItem1 => FindViewById<TextView>(Resource.Id.gdprTermsListOne);
        public TextView GdprTermsListItem2 => FindViewById<TextView>(Resource.Id.gdprTermsListTwo);
        public TextView GdprTermsListItem3 => FindViewById<TextView>(Resource.Id.gdprTermsListThree);
        public TextView GdprTermsListItem4 => FindViewById<TextView>(Resource.Id.gdprTermsListFour);
        public TextView GdprTermsListItem5 => FindViewById<TextView>(Resource.Id.gdprTermsListFive);
        public TextView GdprTermsListItem6 => FindViewById<TextView>(Resource.Id.gdprTermsListSix);
        public TextView GdprTermsListItem7 => FindViewById<TextView>(Resource.Id.gdprTermsListSeven);
        public TextView GdprTermsFinal => FindViewById<TextView>(Resource.Id.gdprTermsErrorReporting);
        public TextView GdprTermsButtonDesc => FindViewById<TextView>(Resource.Id.gdprTermsButtonText);

        public Button BackButtonLabel => FindViewById<Button>(Resource.Id.backButtonLabelGdpr);

        #endregion UI Accessors

        #region ViewModel Interaction

        /// <summary>
        /// Resolved again on every access. If App is not yet initialized, it runs
        /// Startup.Initialize and App.Init and takes LogIn from the result; otherwise it reads
        /// LogIn from App.Locator.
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

            // Only a false value has a visible effect, which is hiding the progress dialog; a true
            // value is stored without showing anything on this screen.
            set
            {
                if (value != true)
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

            // A null or empty message is stored silently, so the view model can clear its error
            // without a snackbar; any other text is shown anchored to the coordinator layout.
            set
            {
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
            // Must come before SetupEvents and SetupBindings, whose accessors look up views in
            // this layout.
            SetContentView(Resource.Layout.Gdpr);
            _progressDialog = new ProgressDialog(this);
            SetupEvents();
            SetupBindings();
        }

        #region Setup Methods

        private void SetupEvents()
        {
            AcceptGdprButton.Click += AcceptButton_Click;
            // Back button logic
            BackButtonLabel.Click += BackToLoginButtonClick;
        }

        /// <summary>
        /// Records consent through AcceptGdpr, then sets SuccessfulLogin to true and straight back
        /// to false. The true value reaches any live screen bound to that flag, such as the
        /// multi-factor screen, which opens HomeActivity on true. The false value leaves the shared
        /// flag clear, so the next login is again a change.
        /// </summary>
        private async void AcceptButton_Click(object sender, EventArgs e)
        {
            LoginViewModel.AcceptGdpr();
            LoginViewModel.SuccessfulLogin = true;
            LoginViewModel.SuccessfulLogin = false;
            // Reports acceptance to a caller that started this screen for a result; Finish then
            // closes it.
            SetResult(Android.App.Result.Ok);
            Finish();
        }

        // back Button logic
        private void BackToLoginButtonClick(object sender, EventArgs e)
        {
            // Opens the login screen before logging out CurrentUser; this screen itself is not
            // finished here.
            var loginIntent = new Intent(this, typeof(LoginActivity));
            StartActivity(loginIntent);
            LoginViewModel.LogOutUser(LoginViewModel.CurrentUser);
        }

        private void SetupBindings()
        {
            // Each binding copies the view model property into the view property, and MvvmLight
            // pushes the current value when the binding is created, so the IsLoading and
            // GeneralErrorMessage setters can already run during OnCreate.
            _bindings.Add(this.SetBinding(() => LoginViewModel.IsLoading, () => IsLoading, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.GeneralErrorMessage, () => GeneralErrorMessage, BindingMode.TwoWay));

            // UI binding
            _bindings.Add(this.SetBinding(() => LoginViewModel.AcceptButtonTxt, () => AcceptGdprButton.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.RejectButtonTxt, () => BackButtonLabel.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.GdprTermsIntro, () => GdprTermsIntro.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.GdprTermsSubIntro, () => GdprTermsSubIntro.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.GdprTermsListItem1, () => GdprTermsListItem1.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.GdprTermsListItem2, () => GdprTermsListItem2.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.GdprTermsListItem3, () => GdprTermsListItem3.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.GdprTermsListItem4, () => GdprTermsListItem4.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.GdprTermsListItem5, () => GdprTermsListItem5.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.GdprTermsListItem6, () => GdprTermsListItem6.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.GdprTermsListItem7, () => GdprTermsListItem7.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.GdprTermsFinal, () => GdprTermsFinal.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => LoginViewModel.GdprTermsButtonDesc, () => GdprTermsButtonDesc.Text, BindingMode.TwoWay));
        }

        #endregion Setup Methods
    }
}
