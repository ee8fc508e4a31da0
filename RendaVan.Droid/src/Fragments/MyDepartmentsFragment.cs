/*
 * Lists departments in a ListView through an ExpandableDepartmentsAdapter built from the
 * HomeActivity, with data loaded by MyDepartmentsViewModel. Bindings made in OnCreate route the
 * view model's loading flag into the IsLoading property. They also keep the modal loading, error
 * and unauthorized state in step with HomeActivity. Each OnResume initializes the view model:
 * cached data is shown at once, otherwise data is fetched under a snackbar. If departments are
 * still null after that, the user is logged out. The search handlers re-query the view model and
 * replace the list adapter with a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using RendaVan.Droid.Activities;
using RendaVan.Droid.Adapters;
using RendaVan.Droid.Common;
using RendaVan.Service;
using RendaVan.Service.ViewModels;
using Debug = System.Diagnostics.Debug;
using Object = Java.Lang.Object;
using Toolbar = Android.Support.V7.Widget.Toolbar;
using SearchView = Android.Support.V7.Widget.SearchView;

namespace RendaVan.Droid.Fragments
{
    public class MyDepartmentsFragment : Android.Support.V4.App.Fragment
    {
        private ExpandableDepartmentsAdapter _adapter;
        private Toolbar _toolbar;

        //Boolean
        private bool _isLoading;

        public HomeActivity HomeActivity;

        private Snackbar _snackLoading;

        //Widget
        private CoordinatorLayout _mainContent;
        private RelativeLayout _profileToolbar;
        private ListView departmentListView;

        
        //Layout
        public View view;
        public ListView DepartmentListView;

        public CoordinatorLayout MainContent;

        //System
        private List<Binding> _bindings = new List<Binding>();

        public MyDepartmentsViewModel MyDepartmentsViewModel
        {
            get
            {
                if (!App.IsInitialized)
                    return App.Init(Startup.Initialize()).MyDepartments;

                return App.Locator.MyDepartments;
            }
        }

        /// <summary>
        /// Starts the loading indicator only when value is true and no departments are loaded yet.
        /// Every other case stops it: value false, or value true while Departments already has
        /// data, so a cached list stays visible. The work is posted to the UI thread, so the setter
        /// can be called from any thread. When the fragment has no Activity, the UI work is
        /// skipped, but the field is still updated.
        /// </summary>
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                if (value && MyDepartmentsViewModel.Departments == null)
                {
                    Activity?.RunOnUiThread(() => CommonHelpers.StartLoading(Activity, view, MyDepartmentsViewModel?.LoadingText));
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
            HomeActivity = Activity as HomeActivity;

            // Cleared before SetupBindings, so the two-way Unauthorized binding to HomeActivity
            // starts from false.
            MyDepartmentsViewModel.Unauthorized = false;

            SetupBindings();
        }

        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            HasOptionsMenu = true;
            view = inflater.Inflate(Resource.Layout.MyDepartmentsLayout, container, false);
            SetupView();
            // Made after inflation because the snackbar needs the view. Its indefinite length
            // means it stays up until InitializeViewModel dismisses it.
            _snackLoading = Snackbar.Make(view, MyDepartmentsViewModel?.LoadingText, Snackbar.LengthIndefinite);

            InitiateViewElements();

            return view;
        }

        private void SetupView()
        {
            departmentListView = view.FindViewById<ListView>(Resource.Id.CampusListView);
            DepartmentListView = view.FindViewById<ListView>(Resource.Id.CampusListView);
            MainContent = _mainContent ?? (_mainContent = view.FindViewById<CoordinatorLayout>(Resource.Id.MainContent));
        }

        /// <summary>
        /// An async void override, because lifecycle callbacks cannot return Task. The null check
        /// runs only after initialization finishes. Clearing GeneralErrorMessage also clears it on
        /// HomeActivity through the two-way binding.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            await InitializeViewModel();

            if (MyDepartmentsViewModel.Departments == null)
            {
                await HomeActivity.LogoutUser();
                MyDepartmentsViewModel.GeneralErrorMessage = string.Empty;
            }
        }

        /// <summary>
        /// Three cases. If HasData is true, it only builds the adapter. If Departments is not null
        /// but HasData is false, it shows the existing list under the snackbar, refreshes, and then
        /// rebuilds the list. If Departments is null, nothing is shown until Initialize returns.
        /// The Activity check stops UI work when the fragment lost its activity during the await.
        /// </summary>
        private async Task InitializeViewModel()
        {

            if (MyDepartmentsViewModel.HasData)
            {
                await SetupListAdapter();
            }
            else
            {
                if (MyDepartmentsViewModel.Departments != null)
                {
                    await SetupListAdapter();
                    _snackLoading?.Show();
                }

                await MyDepartmentsViewModel.Initialize();

                if (Activity != null && !Activity.IsDestroyed)
                {
                    await SetupListAdapter();
                    _snackLoading?.Dismiss();
                }
            }

        }

        /// <summary>
        /// Builds a fresh adapter from HomeActivity on every call; the adapter is not given
        /// Departments directly. Without departments or a view, it logs the user out and clears the
        /// error message.
        /// </summary>
        private async Task SetupListAdapter()
        {
            if (MyDepartmentsViewModel.Departments != null && view != null)
            {
                var campusListView = view.FindViewById<ListView>(Resource.Id.CampusListView);

                campusListView.Adapter = new ExpandableDepartmentsAdapter(HomeActivity);
            }
            else
            {
                await HomeActivity.LogoutUser();
                MyDepartmentsViewModel.GeneralErrorMessage = string.Empty;
            }
        }

        /// <summary>
        /// Reuses the departments menu resource, then removes the notify and filter items and keeps
        /// the rest.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.HomeMyDepartmentsMenu, menu);
            menu.RemoveItem(Resource.Id.AppBarButtonNOTIFY);
            menu.RemoveItem(Resource.Id.filter);
            base.OnCreateOptionsMenu(menu, inflater);
        }

   


        /// <summary>
        /// Only empty text acts here: null asks the view model for the unfiltered list. Non-empty
        /// text is left for the submit handler.
        /// </summary>
        private async void SearchView_QueryTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            if (string.IsNullOrEmpty(e.NewText))
            {
                //Request Campuses with no Search Text
                await MyDepartmentsViewModel.SearchDepartments(null);
                // The old adapter is detached from the list and disposed before a new one is made.
                if (_adapter != null)
                {
                    // The list is detached from the adapter before disposal, so it never holds a
                    // disposed adapter.
                    DepartmentListView.Adapter = null;
                    _adapter.Dispose();
                    _adapter = null;
                }

                // When the search leaves Departments null, no adapter is set and the list stays
                // empty.
                if (MyDepartmentsViewModel.Departments != null)
                {
                    _adapter = new ExpandableDepartmentsAdapter(HomeActivity);
                    DepartmentListView.Adapter = _adapter;
                }
            }

        }

        private async void SearchView_QueryTextSubmit(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            // An empty or null query is ignored, and the current list stays as it is.
            if (!string.IsNullOrEmpty(e.Query))
            {
                await MyDepartmentsViewModel.SearchDepartments(e.Query);
                if (_adapter != null)
                {
                    DepartmentListView.Adapter = null;
                    _adapter.Dispose();
                    _adapter = null;
                }


                if (MyDepartmentsViewModel.Departments != null)
                {
                    _adapter = new ExpandableDepartmentsAdapter(HomeActivity);
                    DepartmentListView.Adapter = _adapter;

                }
            }
        }

        private void InitiateViewElements()
        {
            _toolbar = Activity.FindViewById<Toolbar>(Resource.Id.toolbar);

            if (_toolbar != null)
            {
                _toolbar.Title = MyDepartmentsViewModel.MyDepartments;
                _toolbar.Subtitle = string.Empty;

                _profileToolbar = Activity.FindViewById<RelativeLayout>(Resource.Id.ProfileToolbar);
                _profileToolbar.Visibility = ViewStates.Gone;
            }

        }

        /// <summary>
        /// IsLoading is OneWay, so view model changes drive the setter above. The HomeActivity
        /// bindings are TwoWay, so a change on either side reaches the other.
        /// </summary>
        private void SetupBindings()
        {
            _bindings.Add(this.SetBinding(() => MyDepartmentsViewModel.IsLoading, () => IsLoading, BindingMode.OneWay));
            _bindings.Add(this.SetBinding(() => MyDepartmentsViewModel.ModalIsLoading, () => HomeActivity.ModalLoading, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => MyDepartmentsViewModel.ModalLoadingMessage, () => HomeActivity.ModalLoadingText, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => MyDepartmentsViewModel.GeneralErrorMessage, () => HomeActivity.GeneralErrorMessage, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => MyDepartmentsViewModel.GeneralErrorTitle, () => HomeActivity.GeneralErrorTitle, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => MyDepartmentsViewModel.Unauthorized, () => HomeActivity.Unauthorized, BindingMode.TwoWay));
        }

    }


}
