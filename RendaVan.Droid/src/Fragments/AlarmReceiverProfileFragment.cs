/*
 * Shows one alarm receiver's profile in an expandable list inside the home activity. OnCreate
 * reads the profile id from the arguments and awaits the details view model's load. When a
 * receiver comes back, that load attaches a list adapter built from it. The view model's loading,
 * error and unauthorized state is bound two-way to HomeActivity, which displays it. When no
 * receiver comes back, the user is logged out and the toolbar is left as it is. Otherwise the
 * toolbar shows the receiver's full name and the activity's profile top bar is hidden.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using GalaSoft.MvvmLight.Helpers;
using RendaVan.Service;
using RendaVan.Service.ViewModels;
using System.Linq.Expressions;
using Android.Support.V7.Widget;
using Android.Support.Design.Widget;
using RendaVan.Droid.Adapters;
using Android.Widget;
using GalaSoft.MvvmLight;

namespace RendaVan.Droid.Fragments
{
    public class AlarmReceiverProfileFragment : Android.Support.V4.App.Fragment
    {
        private Android.Support.V7.Widget.Toolbar _toolbar;
        /// <summary>
        /// Allocated in OnCreate ahead of the await so that SetupBindings, called from
        /// OnCreateView, has a list to add to.
        /// </summary>
        List<Binding> _bindings;
        /// <summary>
        /// Profile to load; it is read back from the "profileId" argument in OnCreate, so a
        /// recreated fragment loads the same profile.
        /// </summary>
        int _profileId;
        RelativeLayout _profileToolbar;

        CoordinatorLayout MainContent;

        public RendaVan.Droid.Activities.HomeActivity HomeActivity;

        public View view;

        /// <summary>
        /// Takes the locator's instance when the app is initialized, otherwise initializes the app
        /// first and takes it from the result; the check runs on every access.
        /// </summary>
        public AlarmReceiverDetailsViewModel AlarmReceiverDetailsViewModel => App.IsInitialized
            ? App.Locator.AlarmReceiverDetails
            : App.Init(Startup.Initialize()).AlarmReceiverDetails;

        /// <summary>
        /// The id is also kept in the arguments, so a fragment recreated through the empty
        /// constructor loads the same profile.
        /// </summary>
        public AlarmReceiverProfileFragment(int profileId)
        {
            this._profileId = profileId;
            var args = new Bundle();
            args.PutInt("profileId", profileId);
            Arguments = args;
        }

        public AlarmReceiverProfileFragment() { }

        public override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Only the id-taking constructor writes this argument; without it _profileId keeps
            // whatever the constructor left, which is 0 for the empty one.
            if (Arguments != null && Arguments.ContainsKey("profileId"))
                _profileId = Arguments.GetInt("profileId");
            HomeActivity = Activity as RendaVan.Droid.Activities.HomeActivity;
            // Created before the await below, because OnCreateView adds to this list and can run
            // while the load is still pending.
            _bindings = new List<Binding>();
            await InitializeViewModel();
            // With no receiver or no result, the user is logged out and the error text is cleared
            // so no error is shown for it. Returning here also skips the toolbar setup.
            if (AlarmReceiverDetailsViewModel.AlarmReceiver == null || AlarmReceiverDetailsViewModel.AlarmReceiver.Result == null)
            {
                await this.HomeActivity.LogoutUser();
                this.AlarmReceiverDetailsViewModel.GeneralErrorMessage = string.Empty;
                return;
            }
            InitiateViewElements();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            HasOptionsMenu = true;
            view = inflater.Inflate(Resource.Layout.fragment_alarmreceiver_profile, container, false);
            MainContent = view.FindViewById<CoordinatorLayout>(Resource.Id.main_content);
            SetupBindings();
            return view;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_homepage, menu);
            menu.RemoveItem(Resource.Id.homepage_searchbar);
            base.OnCreateOptionsMenu(menu, inflater);
        }

        private void InitiateViewElements()
        {
            _toolbar = Activity.FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            _toolbar.Title = AlarmReceiverDetailsViewModel.AlarmReceiver?.Result?.FullName;
            _profileToolbar = Activity.FindViewById<RelativeLayout>(Resource.Id.actionTopBar);
            // Hides the activity-level top bar that CarrierProfileContainerFragment makes visible
            // for a carrier profile.
            _profileToolbar.Visibility = ViewStates.Gone;
        }

        private void SetupBindings()
        {
            // Every binding here is two-way, so a value set on HomeActivity, such as a cleared
            // error message, also flows back into the view model.
            _bindings.Add(this.SetBinding(() => AlarmReceiverDetailsViewModel.ModalIsLoading, () => HomeActivity.ModalLoading, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => AlarmReceiverDetailsViewModel.ModalLoadingMessage, () => HomeActivity.ModalLoadingText, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => AlarmReceiverDetailsViewModel.GeneralErrorMessage, () => HomeActivity.GeneralErrorMessage, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => AlarmReceiverDetailsViewModel.GeneralErrorTitle, () => HomeActivity.GeneralErrorTitle, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => AlarmReceiverDetailsViewModel.Unauthorized, () => HomeActivity.Unauthorized, BindingMode.TwoWay));
        }

        public async Task InitializeViewModel()
        {
            // Loads the receiver for _profileId; the list below is built only when the result is
            // non-null.
            await AlarmReceiverDetailsViewModel.Initialize(_profileId);

            //ExpandableListView View
            if (AlarmReceiverDetailsViewModel.AlarmReceiver?.Result != null)
            {
                // Looks up the list in view, which OnCreateView assigns; this code runs after the
                // awaited load.
                var expandableListView = view.FindViewById<ExpandableListView>(Resource.Id.alarmReceiverProfile_expandableListView);
                expandableListView.SetAdapter(new ExpandableAlarmReceiverProfileAdapter(Activity, AlarmReceiverDetailsViewModel.AlarmReceiver.Result, AlarmReceiverDetailsViewModel));
                // Opens the first group so part of the profile is visible without a tap.
                expandableListView.ExpandGroup(0);
            };
        }
    }
}
