using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using RendaVan.Droid.Activities.Login;
using RendaVan.Droid.Actvities;
using RendaVan.Droid.Common;
using RendaVan.Droid.Fragments;
using RendaVan.Service;
using RendaVan.Service.ViewModels;
using System.Threading.Tasks;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace RendaVan.Droid.Activities
{
    /// <summary>
    /// Hosts every fragment after login in mainFrameLayout. The fragments bind their view models'
    /// loading, error and unauthorized state to the properties here, which show them.
    /// </summary>
    [Activity(Label = "RendaVan", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class HomeActivity : BaseActivity
    {
        #region Bindable Properties

        private bool _modalLoading;
        private string _modalLoadingText;
        private string _generalErrorMessage;
        private string _generalErrorTitle;
        private bool _unauthorized;
        private bool _hasFragment;

        #endregion Bindable Properties

        #region UI Accessors

        public Toolbar Toolbar => FindViewById<Toolbar>(Resource.Id.toolbar);
        public Toolbar ToolbarMain => FindViewById<Toolbar>(Resource.Id.toolbar_main);

        #endregion UI Accessors

        #region ViewModel Interaction

        public MainViewModel MainViewModel => !App.IsInitialized ? App.Init(Startup.Initialize()).Main : App.Locator.Main;

        #endregion ViewModel Interaction

        #region Helpers

        public bool ModalLoading
        {
            get
            {
                return _modalLoading;
            }

            set
            {
                // Several fragments bind the same view model flag here, so a value comes once per
                // binding; only a change shows or hides the dialog.
                var changed = _modalLoading != value;
                _modalLoading = value;
                if (!changed || IsFinishing || IsDestroyed)
                {
                    return;
                }
                RunOnUiThread(() =>
                {
                    if (value)
                    {
                        CommonHelpers.ShowModalLoading(this, MainViewModel.CommonLoading, _modalLoadingText);
                    }
                    else
                    {
                        CommonHelpers.HideModalLoading();
                    }
                });
            }
        }

        public string ModalLoadingText
        {
            get
            {
                return _modalLoadingText;
            }

            set
            {
                _modalLoadingText = value;
            }
        }

        /// <summary>
        /// Shown in an alert under GeneralErrorTitle; empty values clear it without a dialog, and
        /// so does an expired login, whose own alert leads back to the login screen.
        /// </summary>
        public string GeneralErrorMessage
        {
            get
            {
                return _generalErrorMessage;
            }

            set
            {
                _generalErrorMessage = value;
                if (string.IsNullOrEmpty(value) || _unauthorized || IsFinishing || IsDestroyed)
                {
                    return;
                }
                var title = string.IsNullOrEmpty(_generalErrorTitle) ? MainViewModel.InfoKey : _generalErrorTitle;
                RunOnUiThread(() => CommonHelpers.ShowAlertDialog(this, title, value));
            }
        }

        public string GeneralErrorTitle
        {
            get
            {
                return _generalErrorTitle;
            }

            set
            {
                _generalErrorTitle = value;
            }
        }

        /// <summary>
        /// An expired login: the user is told to log in again and is then logged out.
        /// </summary>
        public bool Unauthorized
        {
            get
            {
                return _unauthorized;
            }

            set
            {
                var wasUnauthorized = _unauthorized;
                _unauthorized = value;
                if (value && !wasUnauthorized && !IsFinishing && !IsDestroyed)
                {
                    // The user is logged out once the message is acknowledged.
                    RunOnUiThread(() =>
                    {
                        var alert = new AlertDialog.Builder(this);
                        alert.SetTitle(MainViewModel.InfoKey);
                        alert.SetMessage(MainViewModel.LoginAgain);
                        alert.SetPositiveButton(MainViewModel.OKLabel, async (senderAlert, args) => await LogoutUser());
                        var dialog = alert.Create();
                        dialog.SetCancelable(false);
                        dialog.Show();
                    });
                }
            }
        }

        #endregion Helpers

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Opened with no saved user (a notification after log out): login first, as the splash screen does.
            if (MainViewModel.CurrentUser == null)
            {
                StartActivity(new Intent(this, typeof(LoginActivity)));
                Finish();
                return;
            }
            SetContentView(Resource.Layout.Home);
            LoadFragment(new AlarmListFragment());
        }

        /// <summary>
        /// Back shows the screen below, which sets its own title again.
        /// </summary>
        public override void OnBackPressed()
        {
            ClearTitles();
            base.OnBackPressed();
        }

        #region Navigation

        public void LoadFragment(Android.Support.V4.App.Fragment fragment)
        {
            ClearTitles();
            // The carrier's header shows only on the carrier's profile, which sets it again on Back.
            FindViewById(Resource.Id.actionTopBar).Visibility = ViewStates.Gone;

            var transaction = SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.mainFrameLayout, fragment);
            // The first screen is the bottom of the stack; back from it closes the app.
            if (_hasFragment)
            {
                transaction.AddToBackStack(null);
            }
            _hasFragment = true;
            transaction.CommitAllowingStateLoss();
        }

        /// <summary>
        /// Each fragment sets the title of the toolbar it uses; the other one is cleared.
        /// </summary>
        void ClearTitles()
        {
            Toolbar.Title = string.Empty;
            Toolbar.Subtitle = string.Empty;
            ToolbarMain.Title = string.Empty;
            ToolbarMain.Subtitle = string.Empty;
        }

        /// <summary>
        /// Logs the user out and opens a fresh login screen, closing every screen behind this one.
        /// </summary>
        public async Task LogoutUser()
        {
            await MainViewModel.LogOutUser(MainViewModel.CurrentUser);
            // The view models outlive the session; an expired login or an error must not carry
            // over to the next one, whose screens bind the same flags again.
            foreach (var viewModel in new BaseViewModel[] { App.Locator.AlarmList, App.Locator.MyDepartments, App.Locator.MyDepartment,
                App.Locator.CarrierProfileDetails, App.Locator.AlarmReceiverDetails, App.Locator.MyProfile, App.Locator.Help })
            {
                viewModel.Unauthorized = false;
                viewModel.GeneralErrorMessage = string.Empty;
            }

            var loginIntent = new Intent(this, typeof(LoginActivity));
            loginIntent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask | ActivityFlags.ClearTask);
            StartActivity(loginIntent);
            Finish();
        }

        /// <summary>
        /// The alarm was forwarded: it is no longer this user's, so the alarm list is shown.
        /// </summary>
        public void ForwardSucceed()
        {
            if (IsFinishing || IsDestroyed)
            {
                return;
            }
            RunOnUiThread(() => LoadFragment(new AlarmListFragment()));
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menu_home, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.nav_alarmlist:
                    LoadFragment(new AlarmListFragment());
                    return true;
                case Resource.Id.nav_mydepartments:
                    LoadFragment(new MyDepartmentsFragment());
                    return true;
                case Resource.Id.nav_help:
                    LoadFragment(new HelpFragment());
                    return true;
                case Resource.Id.nav_myprofile:
                    LoadFragment(new MyUserProfileFragment());
                    return true;
                case Resource.Id.nav_logout:
                    _ = LogoutUser();
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        #endregion Navigation
    }
}
