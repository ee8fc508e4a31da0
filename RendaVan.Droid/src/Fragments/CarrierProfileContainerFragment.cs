/*
 * Hosts a carrier profile as tabs in a view pager and fills the activity's shared profile top bar
 * with the carrier's picture and name. The constructors write the selected tab and the carrier id
 * into the carrier profile view model. They also clear what it holds when it belongs to a
 * different carrier or when an active alarm id is given. On each resume, InitializeViewModel draws
 * the header and tabs from cached data when it matches the carrier, awaits the view model's load
 * for the alarm id, then draws them again. View model state is bound to this fragment's IsLoading
 * and to HomeActivity, and a GeoFenceMessage switches the pager to the second tab.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using LanroNor.Common.DTO;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using RendaVan.Common.Messages;
using RendaVan.Service;
using RendaVan.Service.ViewModels;
using Android.Support.Design.Widget;
using RendaVan.Droid.Adapters;
using Android.Support.V4.View;
using GalaSoft.MvvmLight.Messaging;
using RendaVan.Droid.Common;
using RendaVan.Droid.Activities;
using Android.Support.V7.Widget;
using RendaVan.Droid.Adapters.FragmentPagers;
using GalaSoft.MvvmLight;
using Android.Graphics;
using LanroNor.Common.Extensions;

namespace RendaVan.Droid.Fragments
{
    public class CarrierProfileContainerFragment : Android.Support.V4.App.Fragment
    {
        private Android.Support.V7.Widget.Toolbar _toolbar;
        private List<Binding> _bindings = new List<Binding>();
        private ViewPager _viewPager;
        FragmentPagerAdapter _adapter;
        private TabLayout _tabs;
        private RelativeLayout _profileToolbar;
        private ImageView _myProfilePicture;
        private TextView _carrierName;
        /// <summary>
        /// Set to 0 when an active alarm id is given, so the cached-data checks cannot match and
        /// the header waits for the loaded data.
        /// </summary>
        private int _carrierId;
        /// <summary>
        /// Passed to the view model's Initialize; the default 0 skips the reset in the constructor.
        /// </summary>
        private int _activeAlarmId;
        private bool _isLoading;

        /// <summary>
        /// Tab opened after each adapter setup and used to pick the loading text: 0 gives the
        /// details text, any other index gives the map text.
        /// </summary>
        public int SelectedtabIndex;

        public RendaVan.Droid.Activities.HomeActivity HomeActivity;

        public View view;

        public CarrierProfileViewModel CarrierProfileViewModel  => App.IsInitialized
           ? App.Locator.CarrierProfileDetails
           : App.Init(Startup.Initialize()).CarrierProfileDetails;

        public LinearLayout MainContent => view.FindViewById<LinearLayout>(Resource.Id.carrierProfileContainer);

        public CarrierProfileContainerFragment() { }
        /// <summary>
        /// Chains to the id constructor, then empties the geofence, schedule and device lists
        /// before deciding which cached profile data to keep.
        /// </summary>
        public CarrierProfileContainerFragment(int selectedTabIndex, CarrierMinDTO carrier, int activeAlarmId = 0) : this(selectedTabIndex, carrier.Id, activeAlarmId)
        {
            CarrierProfileViewModel.GeoFences = new List<GeoFenceDTO>();
            CarrierProfileViewModel.GeoFenceSchedules = new List<GeoFenceScheduleDTO>();
            CarrierProfileViewModel.Devices = new List<DeviceDTO>();

            // Cached data for another carrier is discarded by clearing both data flags and the
            // first name, which lets IsLoading show the spinner. For the same carrier, the DTO's
            // fields are merged in and the data is marked partial, so the header can be drawn at
            // once.
            if (CarrierProfileViewModel.HasData && carrier.Id != CarrierProfileViewModel.Id)
            {
                CarrierProfileViewModel.HasPartialData = false;
                CarrierProfileViewModel.HasData = false;
                CarrierProfileViewModel.FirstName = "";
            }
            else if (CarrierProfileViewModel.HasData && carrier.Id == CarrierProfileViewModel.Id)
            {
                CarrierProfileViewModel.UpdateFrom(carrier);
                CarrierProfileViewModel.HasPartialData = true;
            }
        }

        public CarrierProfileContainerFragment(int selectedTabIndex, int carrierId, int activeAlarmId = 0)
        {
            // The tab index and the carrier id are kept both in the view model and in this
            // fragment.
            CarrierProfileViewModel.SelectedTabIndex = selectedTabIndex;
            SelectedtabIndex = selectedTabIndex;
            _carrierId = carrierId;
            CarrierProfileViewModel.CurrentCarrierId = carrierId;
            CarrierProfileViewModel.GeneralErrorMessage = "";
            _activeAlarmId = activeAlarmId;

            // With an active alarm, all cached profile data is dropped and _carrierId is zeroed,
            // so the header is drawn only after the alarm load.
            if (activeAlarmId != 0)
            {
                CarrierProfileViewModel.HasData = false;
                CarrierProfileViewModel.HasPartialData = false;
                CarrierProfileViewModel.FirstName = "";
                _carrierId = 0;
            }
        }

        /// <summary>
        /// Receives the view model's IsLoading through a one-way binding and drives the page
        /// spinner on the UI thread.
        /// </summary>
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                // The spinner shows only when loading starts with nothing to display for this
                // carrier. For example, true with HasPartialData set goes to the else branch,
                // which stops any spinner and keeps the cached header visible; false always stops
                // it.
                if (value && !CarrierProfileViewModel.HasData && !CarrierProfileViewModel.HasPartialData && string.IsNullOrEmpty(CarrierProfileViewModel.FirstName) && _carrierId != CarrierProfileViewModel.Id)
                {
                    Activity?.RunOnUiThread(() => CommonHelpers.StartLoading(Activity, view, string.Format((SelectedtabIndex == 0 ? CarrierProfileViewModel.DetailsLoadingText : CarrierProfileViewModel.MapLoadingText))));
                }
                else
                {
                    Activity?.RunOnUiThread(() => CommonHelpers.StopLoading(view));
                }

                _isLoading = value;
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            HomeActivity = Activity as RendaVan.Droid.Activities.HomeActivity;
            SetupBindings();

            // Removed in OnDestroy. Each GeoFenceMessage moves the pager to the second tab with
            // animation, using the _viewPager that OnCreateView assigns.
            Messenger.Default.Register<GeoFenceMessage>(this, m =>
            {
                _viewPager.SetCurrentItem(1, true);
            }, false);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            HasOptionsMenu = true;

            // The inflated view is kept across view recreations, so a returning fragment reuses
            // the same pager and tabs, and InitiateViewElements runs only on first inflation.
            if (view == null)
            {
                view = inflater.Inflate(Resource.Layout.fragment_carrierprofile_container, null);
                InitiateViewElements();

                // Keeps up to four pages on each side of the current one alive.
                _viewPager.OffscreenPageLimit = 4;
                _tabs.TabMode = TabLayout.ModeFixed;

            }

            return view;
        }

        public override async void OnResume()
        {
            base.OnResume();
            // Runs on every resume, so the profile is reloaded each time the fragment becomes
            // active.
            await InitializeViewModel();
        }

        public async Task InitializeViewModel()
        {
            // Draws from cached data first, but only when it belongs to this carrier, so the
            // screen is filled while the load below runs.
            if ((CarrierProfileViewModel.HasData || CarrierProfileViewModel.HasPartialData) && CarrierProfileViewModel.FirstName != null && _carrierId == CarrierProfileViewModel.Id)
            {
                SetupCharacterDetails();
            }

            await CarrierProfileViewModel.Initialize(_activeAlarmId);

            // The await can finish after the activity is destroyed, in which case drawing is
            // skipped.
            if (Activity != null && !Activity.IsDestroyed)
            {
                SetupCharacterDetails(); 
            }
        }

        private void SetupCharacterDetails()
        {
            // An Id of 0 or less means no carrier is loaded, and nothing is drawn.
            if (CarrierProfileViewModel.Id > 0)
            {
                if (_toolbar != null)
                {
                    //Set both title and subtitle with space to keep Action items right
                    _toolbar.Title = " ";
                    _toolbar.Subtitle = " ";
                    _profileToolbar.Visibility = ViewStates.Visible;
                    // Decodes the stored bytes into a bitmap; with no bytes, the placeholder image
                    // is shown.
                    if (CarrierProfileViewModel != null && CarrierProfileViewModel.CarrierPictureBytes != null)
                    {
                        Bitmap bitmap = BitmapFactory.DecodeByteArray(CarrierProfileViewModel.CarrierPictureBytes, 0, CarrierProfileViewModel.CarrierPictureBytes.Length);
                        _myProfilePicture.SetImageBitmap(bitmap);
                    }
                    else
                    {
                        _myProfilePicture.SetImageResource(Resource.Drawable.person_placeholder_square);
                    }

                    _carrierName.Text = CarrierProfileViewModel.FirstName + " " + CarrierProfileViewModel.LastName;

                    //Set Toolbar Click
                    _profileToolbar.Click -= _profileToolbar_Click;
                    // Removing the handler before adding it keeps exactly one handler, since this
                    // method can run twice per resume.
                    _profileToolbar.Click += _profileToolbar_Click;
                }
                // A new adapter is built each time and the pager returns to SelectedtabIndex,
                // which only the constructor sets, so a reload goes back to the constructor's tab.
                _adapter = new CarrierProfileTabsAdapter(ChildFragmentManager, CarrierProfileViewModel);

                _viewPager.Adapter = _adapter;
                _viewPager.SetCurrentItem(SelectedtabIndex, true);
                // Linked after the adapter is set so the tabs take their titles from it.
                _tabs.SetupWithViewPager(_viewPager);
            }
        }

        /// <summary>
        /// Toggles between the first two tabs: from tab 0 it goes to 1, and from any other tab it
        /// goes back to 0.
        /// </summary>
        private void _profileToolbar_Click(object sender, EventArgs e)
        {
            if (_viewPager != null)
            {
                if (_viewPager.CurrentItem.Equals(0))
                {
                    _viewPager.SetCurrentItem(1, true);
                }
                else
                {
                    _viewPager.SetCurrentItem(0, true);
                }
            }
        }

        public override void OnDestroy()
        {
            // Hides the shared top bar, then detaches bindings and unregisters messages so the
            // view model and the messenger stop calling into this fragment.
            _profileToolbar.Visibility = ViewStates.Gone;
            foreach (var binding in _bindings)
            {
                binding.Detach();
            }
            Messenger.Default.Unregister(this);
            base.OnDestroy();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.menu_homepage, menu);
            menu.RemoveItem(Resource.Id.homepage_searchbar);
            base.OnCreateOptionsMenu(menu, inflater);
        }

        private void InitiateViewElements()
        {
            // The top bar, picture, name and toolbar come from the activity layout; only the pager
            // and the tabs are looked up in this fragment's view.
            _profileToolbar = ((Android.App.Activity)Activity).FindViewById<RelativeLayout>(Resource.Id.actionTopBar);
            _myProfilePicture = ((Android.App.Activity)Activity).FindViewById<ImageView>(Resource.Id.myProfilePicture);
            _carrierName = ((Android.App.Activity)Activity).FindViewById<TextView>(Resource.Id.carrierName);

            _toolbar = ((Android.App.Activity)Activity).FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            _viewPager = view.FindViewById<ViewPager>(Resource.Id.carrierprofile_viewpager);
            _tabs = view.FindViewById<Android.Support.Design.Widget.TabLayout>(Resource.Id.carrierprofile_tabs);
        }

        private void SetupBindings()
        {
            // One-way into IsLoading so its setter runs on each view model change; the rest are
            // two-way with HomeActivity, which OnCreate sets just before this call.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.IsLoading, () => IsLoading, BindingMode.OneWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ModalIsLoading, () => HomeActivity.ModalLoading, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ModalLoadingMessage, () => HomeActivity.ModalLoadingText, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.GeneralErrorMessage, () => HomeActivity.GeneralErrorMessage, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.GeneralErrorTitle, () => HomeActivity.GeneralErrorTitle, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.Unauthorized, () => HomeActivity.Unauthorized, BindingMode.TwoWay));
        }
    }
}
