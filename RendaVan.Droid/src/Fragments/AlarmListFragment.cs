/*
 * Shows active alarms and notifications in a two-group expandable list. OnCreate binds the view
 * model's error, title, loading and unauthorized properties two-way to the hosting HomeActivity
 * and to this fragment's IsLoading. Each OnResume runs InitializeViewModel, which refreshes the
 * view model and rebuilds the list adapter. The view model comes from the app locator, and the app
 * is initialized first if needed.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using GalaSoft.MvvmLight.Ioc;
using LanroNor.Common.DTO;
using RendaVan.Droid.Actvities;
using RendaVan.Droid.Activities;
using RendaVan.Droid.Adapters;
using RendaVan.Droid.Common;
using RendaVan.Service;
using RendaVan.Service.ViewModels;
using System;
using System.Collections.Generic;
using Snackbar = Android.Support.Design.Widget.Snackbar;
using System.Threading.Tasks;
using Android.App;
using GalaSoft.MvvmLight.Command;
using RendaVan.Common;

namespace RendaVan.Droid.Fragments
{
    public class AlarmListFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Each read checks App.IsInitialized. The first read may therefore initialize the app,
        /// using the navigation map from Startup.Initialize.
        /// </summary>
        public AlarmListViewModel AlarmListViewModel
        {
           get
            {
                if (!App.IsInitialized)
                {
                    return App.Init(Startup.Initialize()).AlarmList;
                }
                return App.Locator.AlarmList;
            }
        }
        /// <summary>
        /// Keeps the bindings made in SetupBindings referenced for the fragment's lifetime.
        /// </summary>
        private List<Binding> _bindings = new List<Binding>();

        private ExpandableListView _expandableListView;
        private Android.Support.V7.Widget.Toolbar _toolbar;
        bool _isLoading;
        Snackbar _snackLoading;

        RelativeLayout _profileToolbar;

        public HomeActivity HomeActivity;
        private View _view;
        /// <summary>
        /// The setter is driven by the two-way binding to the view model's IsLoading. Setting true
        /// shows the loading indicator only while either alarm list is still null, so a refresh
        /// over loaded data shows none. Setting false always stops it. UI work is posted with
        /// RunOnUiThread and is skipped when Activity is null.
        /// </summary>
        public bool IsLoading
        {
            set
            {
                if (value)
                {
                    if (AlarmListViewModel.ActiveAlarmsTypeAlarm == null || AlarmListViewModel.ActiveAlarmsTypeNotification == null)
                    {
                        Activity?.RunOnUiThread(() =>
                        {
                            CommonHelpers.StartLoading(Activity, _view, string.Format(AlarmListViewModel.LoadingText));
                        });
                    }
                }
                else
                {
                    Activity?.RunOnUiThread(() =>
                    {
                        CommonHelpers.StopLoading(_view);
                    });
                }

                _isLoading = value;
            }
            get
            {
                return _isLoading;
            }
        }
        public AlarmListFragment()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // HomeActivity must be set before SetupBindings, because the bindings target its
            // properties.
            HomeActivity = this.Activity as HomeActivity;
            SetupBindings();
            HomeActivity.GeneralErrorTitle = AlarmListViewModel.MapErrorTitle;
        }

        /// <summary>
        /// async void: Android continues before loading finishes, and exceptions from
        /// InitializeViewModel reach no caller.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();
            await InitializeViewModel();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            HasOptionsMenu = true;
            _view = inflater.Inflate(Resource.Layout.FragmentAlarmList, container, false);
            // The snackbar has indefinite length, so it stays visible until InitializeViewModel
            // dismisses it.
            _snackLoading = Snackbar.Make(_view, AlarmListViewModel?.LoadingText, Snackbar.LengthIndefinite);

            InitiateViewElements();

            // The toolbar is looked up on the activity, not on this layout, so it may be absent.
            if (_toolbar != null)
            {
                _toolbar.Title = AlarmListViewModel.ActiveAlarmsTitle;
                _toolbar.Subtitle = string.Empty;

                _profileToolbar = Activity.FindViewById<RelativeLayout>(Resource.Id.profile_toolbar);
                _profileToolbar.Visibility = ViewStates.Gone;
            }

            return _view;
        }
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.root, menu);
            // Reuses the root menu without the help and route-map actions.
            menu.RemoveItem(Resource.Id.action_help);
            menu.RemoveItem(Resource.Id.action_goto_route_map);
            base.OnCreateOptionsMenu(menu, inflater);
        }

        void InitiateViewElements()
        {
            _expandableListView = _view.FindViewById<ExpandableListView>(Resource.Id.expandableListView);
            _toolbar = Activity.FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
        }

        private void SetupBindings()
        {
            _bindings.Add(this.SetBinding(() => AlarmListViewModel.GeneralErrorMessage, () => HomeActivity.GeneralErrorMessage, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => AlarmListViewModel.GeneralErrorTitle, () => HomeActivity.GeneralErrorTitle, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => AlarmListViewModel.IsLoading, () => IsLoading, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => AlarmListViewModel.Unauthorized, () => HomeActivity.Unauthorized, BindingMode.TwoWay));
        }

        /// <summary>
        /// If both lists are already loaded, the cached data is shown at once with the snackbar
        /// while Initialize refreshes. The adapter is then rebuilt and the snackbar dismissed. On a
        /// first load with null lists, only the refresh path runs.
        /// </summary>
        public async Task InitializeViewModel()
        {
            if (AlarmListViewModel.ActiveAlarmsTypeAlarm != null && AlarmListViewModel.ActiveAlarmsTypeNotification != null)
            {
                await SetupListAdapter();

                _snackLoading?.Show();
            }

            await AlarmListViewModel.Initialize();

            await SetupListAdapter();

            _snackLoading?.Dismiss();
        }

        /// <summary>
        /// ExpandGroup(0) and ExpandGroup(1) expect the adapter to have at least two groups. If
        /// either list is still null after loading, the user is logged out through HomeActivity and
        /// the error message is cleared.
        /// </summary>
        private async Task SetupListAdapter()
        {
            if (AlarmListViewModel?.ActiveAlarmsTypeAlarm != null && AlarmListViewModel?.ActiveAlarmsTypeNotification != null)
            {
                var _expandableListView = _view.FindViewById<ExpandableListView>(Resource.Id.expandableListView);
                _expandableListView.SetAdapter(new ExpandableAlarmListAdapter(HomeActivity));
                _expandableListView.ExpandGroup(0);
                _expandableListView.ExpandGroup(1);
            }
            else
            {
                await HomeActivity.LogoutUser();
                AlarmListViewModel.GeneralErrorMessage = string.Empty;
            }
        }

        /// <summary>
        /// Looks up three cached views but binds only the carrier name, two-way. The binding is
        /// saved on the holder so it stays with that row.
        /// </summary>
        private void BindViewHolder(CachingViewHolder holder, AlarmDTO carrier, int position)
        {
            TextView carrierName = holder.FindCachedViewById<TextView>(Resource.Id.txtPersonName);
            TextView txtEvents = holder.FindCachedViewById<TextView>(Resource.Id.txtEvents);
            TextView txtTime = holder.FindCachedViewById<TextView>(Resource.Id.txtTime);

            var bind = new Binding<string, string>(carrier, () => carrier.CarrierName, carrierName, () => carrierName.Text, BindingMode.TwoWay);
            holder.SaveBinding(carrierName, bind);
        }
    }
}
