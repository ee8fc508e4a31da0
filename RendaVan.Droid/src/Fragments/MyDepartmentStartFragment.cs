/*
 * Shows one department's data in an expandable list and reloads it through a shared department
 * view model when the fragment resumes and on pull-to-refresh. The department comes from the
 * constructor and may be null. The view model is read from the service locator, which is
 * initialized on first access if needed. Bindings created in OnCreate feed the view model's
 * loading flag into IsLoading, which starts or stops the loading indicator. They also mirror
 * modal-loading, error and unauthorized state to HomeActivity. InitializeViewModel picks one of
 * three paths: show ready data, show the last data for the same department with a snackbar while
 * it reloads, or load and then build the list. SetupListAdapter logs the user out when carriers or
 * alarm receivers are still missing.
 */
using Android.App;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using LanroNor.Common.DTO;
using RendaVan.Droid.Activities;
using RendaVan.Droid.Adapters;
using RendaVan.Droid.Common;
using RendaVan.Service;
using RendaVan.Service.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AlertDialog = Android.Support.V7.App.AlertDialog;


namespace RendaVan.Droid.Fragments
{
    public class MyDepartmentStartFragment : Android.Support.V4.App.Fragment
    {
        #region MemberVariables

        // Instance variables
        private SwipeRefreshLayout _swipeRefresh;
        private Android.Support.V7.Widget.Toolbar _toolbar;

        /// <summary>
        /// Null when the parameterless constructor is used; then InitializeViewModel starts no load
        /// and the toolbar title is empty.
        /// </summary>
        readonly DepartmentMinDTO _departmentToLoad;
        private bool _isLoading;
        /// <summary>
        /// Indefinite snackbar shown while older data for the same department stays on screen
        /// during a reload; dismissed after the list is rebuilt.
        /// </summary>
        Android.Support.Design.Widget.Snackbar _snackLoading;
        Android.Views.View _view;
        CoordinatorLayout _mainContent;

        #endregion

        #region Properties

        public RendaVan.Droid.Activities.HomeActivity HomeActivity;
        public CoordinatorLayout MainContent;

        /// <summary>
        /// Each read checks App.IsInitialized; the first read before initialization runs App.Init
        /// with Startup.Initialize() and takes MyDepartment from its result, and later reads go
        /// through the locator.
        /// </summary>
        public MyDepartmentViewModel MyDepartmentViewModel
        {
            get
            {
                if (!RendaVan.Service.App.IsInitialized) return RendaVan.Service.App.Init(Startup.Initialize()).MyDepartment;

                return RendaVan.Service.App.Locator.MyDepartment;
            }
        }

        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }

            // The indicator is stopped when value is false or when usable data is already present.
            // Example: value true, Carriers and AlarmReceivers non-null, and _departmentToLoad.Id
            // equal to DepartmentId gives StopLoading, because the old list stays visible under
            // the snackbar. The same lists with a different Id give StartLoading.
            set
            {
                // Make sure we have indata.
                if (!value
                    || (MyDepartmentViewModel.Carriers != null
                        && MyDepartmentViewModel.AlarmReceivers != null
                        && (_departmentToLoad == null
                            || _departmentToLoad.Id == MyDepartmentViewModel.DepartmentId)))
                {
                    // Indicator changes are posted to the UI thread, and the null-conditional
                    // skips them when the fragment has no activity.
                    Activity?.RunOnUiThread(() =>
                    {
                        CommonHelpers.StopLoading(_view);
                    });
                }
                else
                {
                    Activity?.RunOnUiThread(() =>
                    {
                        CommonHelpers.StartLoading(Activity, _view, MyDepartmentViewModel?.LoadingText);
                    });
                }
                // The flag is stored in both branches, even when data being present means the
                // indicator is not shown.
                _isLoading = value;
            }
        }
        #endregion

        #region Bindings

        /// <summary>
        /// Added to on every OnCreate without being cleared, and kept for the fragment's lifetime.
        /// </summary>
        private List<GalaSoft.MvvmLight.Helpers.Binding> _bindings = new List<Binding>();

        #endregion

        #region Constructor
        public MyDepartmentStartFragment(DepartmentMinDTO department)
        {
            _departmentToLoad = department;
        }

        /// <summary>
        /// Passes null, which leaves the fragment with no department to load.
        /// </summary>
        public MyDepartmentStartFragment() : this(null)
        {
        }

        #endregion

        #region Lifecycle
        
        #region Create
        
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Reference HomeActivity
            HomeActivity = Activity as RendaVan.Droid.Activities.HomeActivity;

            // Reset error messages
            MyDepartmentViewModel.GeneralErrorMessage = string.Empty;
            // Errors and the unauthorized flag are reset before SetupBindings, so the two-way
            // bindings start HomeActivity from cleared values.
            MyDepartmentViewModel.Unauthorized = false;

            // Setup bindings
            SetupBindings();
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // We want to define or own menu
            HasOptionsMenu = true;

            // Setup view
            _view = inflater.Inflate(Resource.Layout.fragment_myDepartment, container, false);

            // Set main content
            MainContent = _mainContent ?? (_mainContent = _view?.FindViewById<CoordinatorLayout>(Resource.Id.mydepartment_coordinator));

            // Created on each OnCreateView with the loading text current at that moment.
            _snackLoading = Snackbar.Make(_view, MyDepartmentViewModel?.LoadingText, Snackbar.LengthIndefinite);

            // Map all local variables containing view element references
            InitiateViewElements();

            // Bind event
            _swipeRefresh.Refresh += _swipeRefresh_Refresh;

            // Return inflated view.
            return _view;
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Inflate menu
            inflater.Inflate(Resource.Menu.homeMenuItems, menu);

            // Remove menu items
            menu.RemoveItem(Resource.Id.goto_mydepartment);

            base.OnCreateOptionsMenu(menu, inflater);
        }
        #endregion 

        #region Resume
        /// <summary>
        /// async void: OnResume returns to Android before loading finishes, and the rest of the
        /// method continues after the awaited load.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            // Loda data
            await InitializeViewModel();            
        }

        #endregion

        #endregion

        #region Initiate

        private void InitiateViewElements()
        {
            _swipeRefresh = _view?.FindViewById<Android.Support.V4.Widget.SwipeRefreshLayout>(Resource.Id.mydepartment_swipe_refresh_layout);

            _toolbar = (Android.Support.V7.Widget.Toolbar)Activity.FindViewById(Resource.Id.toolbar);

            // The title is set only when the toolbar, the view and the swipe layout were all
            // found.
            if (_toolbar != null
                && _view != null
                && _swipeRefresh != null)
            {
                _toolbar.Title = _departmentToLoad != null
                    ? _departmentToLoad.Name
                    : string.Empty;

                _toolbar.Subtitle = string.Empty;
            }
        }
        #endregion

        #region Initialize
        public async Task InitializeViewModel()
        {
            // Ready data is shown without reloading; HasData is reset so that the next resume or
            // refresh takes the reload path.
            if (MyDepartmentViewModel.HasData)
            {
                // Data is already loaded, just show it
                await SetupListAdapter();

                MyDepartmentViewModel.HasData = false;
                IsLoading = false;
            }
            else
            {
                // Show previously loaded data for the same department while reloading
                if (MyDepartmentViewModel.Carriers != null
                    && MyDepartmentViewModel.AlarmReceivers != null
                    && _departmentToLoad != null
                    && _departmentToLoad.Id == MyDepartmentViewModel.DepartmentId)
                {
                    await SetupListAdapter();

                    _snackLoading?.Show();
                }

                // Load data
                if (_departmentToLoad != null)
                    await MyDepartmentViewModel.Initialize(_departmentToLoad.Id);

                // The await above can outlast the activity, so the list is rebuilt only while the
                // activity still exists.
                if (Activity != null && !Activity.IsDestroyed)
                {
                    await SetupListAdapter();

                    _snackLoading?.Dismiss();
                }
            }
        }

        /// <summary>
        /// The adapter takes only the activity, and the null checks here decide between building
        /// the list and logging out.
        /// </summary>
        private async Task SetupListAdapter()
        {
            // Make sure we have indata.
            if (MyDepartmentViewModel.Carriers != null
                && MyDepartmentViewModel.AlarmReceivers != null
                && _view != null)
            {
                // Get listview
                var list = _view.FindViewById<ExpandableListView>(Resource.Id.department_expandable_list);

                // Create adapter and set it on the list view
                list.SetAdapter(new ExpandableDepartmentAdapter(Activity));

                // Opens the first group as soon as the list is built.
                list.ExpandGroup(0);

                // Stops the pull-to-refresh spinner once the list has been rebuilt.
                _swipeRefresh.Refreshing = false;
            }
            else
            {
                // Error loading data so we need to logout the user.
                await HomeActivity.LogoutUser();

                // Remove any old messages since we don't want to display these errors when we go to the login screen
                MyDepartmentViewModel.GeneralErrorMessage = string.Empty;
            }
        }
        #endregion        

        #region Setup

        private void SetupBindings()
        {
            // One-way: changes to the view model's IsLoading run this fragment's IsLoading setter.
            _bindings.Add(this.SetBinding(() => MyDepartmentViewModel.IsLoading, () => IsLoading, BindingMode.OneWay));

            // Two-way bindings to HomeActivity let the activity show modal loading, errors and
            // unauthorized state, and write changes back to the view model.
            _bindings.Add(this.SetBinding(() => MyDepartmentViewModel.ModalIsLoading, () => HomeActivity.ModalLoading, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => MyDepartmentViewModel.ModalLoadingMessage, () => HomeActivity.ModalLoadingText, BindingMode.TwoWay));

            _bindings.Add(this.SetBinding(() => MyDepartmentViewModel.GeneralErrorMessage, () => HomeActivity.GeneralErrorMessage, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => MyDepartmentViewModel.GeneralErrorTitle, () => HomeActivity.GeneralErrorTitle, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => MyDepartmentViewModel.Unauthorized, () => HomeActivity.Unauthorized, BindingMode.TwoWay));
        }
        #endregion

        #region Events
        /// <summary>
        /// Pull-to-refresh follows the same path as OnResume, including a logout when data is
        /// missing after the load.
        /// </summary>
        private async void _swipeRefresh_Refresh(object sender, System.EventArgs e)
        {
            await InitializeViewModel();
        }
        #endregion
    }
}
