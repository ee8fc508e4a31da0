/*
 * Shows a profile's name and home department from MyProfileViewModel and mirrors its loading,
 * error and unauthorized state onto HomeActivity. OnCreateView inflates the layout, finds the
 * label views, creates a loading snackbar, adjusts the activity toolbar and then binds. The
 * bindings must come after the view lookups because their targets read those fields. Each OnResume
 * runs the view model's Initialize while the snackbar is shown. If no profile is loaded
 * afterwards, it logs the user out and clears the error message.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using RendaVan.Droid.Activities;
using RendaVan.Droid.Common;
using RendaVan.Service;
using RendaVan.Service.ViewModels;
using Debug = System.Diagnostics.Debug;
using RendaVan.Droid.Adapters;
using CommonHelpers = RendaVan.Droid.Common.CommonHelpers;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace RendaVan.Droid.Fragments
{
    public class MyUserProfileFragment : Android.Support.V4.App.Fragment
    {
        //Android.Widget
        private Toolbar _toolbar;
        private RelativeLayout _profileToolbar;
        private Snackbar _snackLoading;

        //System
        private List<Binding> _bindings = new List<Binding>();

        //Other
        public string CommonLoadingText { get; set; } = string.Empty;
        /// <summary>
        /// Same lazy pattern as the other fragments: initialize App if needed, otherwise read
        /// MyProfile from the locator.
        /// </summary>
        public MyProfileViewModel MyProfileViewModel
        {
            get
            {
                if (!App.IsInitialized)
                    return App.Init(Startup.Initialize()).MyProfile;

                return App.Locator.MyProfile;
            }
        }

        public View view;
        private HomeActivity HomeActivity;

        //Widget
        private CoordinatorLayout MainContent;
        private LinearLayout MainLayout;
        private TextView Name;
        private TextView HomeDepartmentLabel;
        private TextView HomeDepartment;

      

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            HomeActivity = Activity as HomeActivity;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            HasOptionsMenu = true;

            view = inflater.Inflate(Resource.Layout.MyUserProfileLayout, container, false);

            SetupView();

            // Created once the view exists; InitializeViewModel shows it and dismisses it around
            // loading.
            _snackLoading = Snackbar.Make(view, MyProfileViewModel?.LoadingText, Snackbar.LengthIndefinite);

            InitiateViewElements();
            // Bindings are made here, not in OnCreate, because Name, HomeDepartment and
            // HomeDepartmentLabel are only found in SetupView.
            SetupBindings();

            return view;
        }

        private void SetupView()
        {
            MainContent = view.FindViewById<CoordinatorLayout>(Resource.Id.newUserInputMainContent);
            MainLayout = view.FindViewById<LinearLayout>(Resource.Id.firstLayout);
            Name = view.FindViewById<TextView>(Resource.Id.newUserInputNameLabel);
            HomeDepartmentLabel = view.FindViewById<TextView>(Resource.Id.HomeDepartmentTitle);
            HomeDepartment = view.FindViewById<TextView>(Resource.Id.HomeDepartment);

        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.HomeMyDepartmentsMenu, menu);
            menu.RemoveItem(Resource.Id.filter);
            menu.RemoveItem(Resource.Id.AppBarButtonNOTIFY);
            base.OnCreateOptionsMenu(menu, inflater);
        }

        /// <summary>
        /// Awaits initialization before checking MyProfile. A null profile logs the user out, and
        /// clearing GeneralErrorMessage also clears it on HomeActivity through the two-way binding.
        /// </summary>
        public override async void OnResume()
        {
            base.OnResume();

            await InitializeViewModel();

            if (MyProfileViewModel.MyProfile == null)
            {
                await HomeActivity.LogoutUser();
                MyProfileViewModel.GeneralErrorMessage = string.Empty;
            }
        }

        private void InitiateViewElements()
        {
            _toolbar = Activity.FindViewById<Toolbar>(Resource.Id.toolbar);

            if (_toolbar != null)
            {
                _toolbar.Title = MyProfileViewModel.Title;
                _toolbar.Subtitle = string.Empty;

                _profileToolbar = Activity.FindViewById<RelativeLayout>(Resource.Id.ProfileToolbar);
                _profileToolbar.Visibility = ViewStates.Gone;

            }


        }

        /// <summary>
        /// The null-conditional calls skip the snackbar when OnCreateView has not yet created it.
        /// Dismiss runs only after Initialize completes.
        /// </summary>
        public async Task InitializeViewModel()
        {
            _snackLoading?.Show();
            await MyProfileViewModel.Initialize();
            _snackLoading?.Dismiss();
        }




        private void SetupBindings()
        {
            // Copies the view model's CommonLoading text into CommonLoadingText, which only stores
            // the value.
            _bindings.Add(this.SetBinding(() => MyProfileViewModel.CommonLoading, () => CommonLoadingText, BindingMode.OneWay));
            _bindings.Add(this.SetBinding(() => MyProfileViewModel.ModalIsLoading, () => HomeActivity.ModalLoading, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => MyProfileViewModel.ModalLoadingMessage, () => HomeActivity.ModalLoadingText, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => MyProfileViewModel.GeneralErrorMessage, () => HomeActivity.GeneralErrorMessage, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => MyProfileViewModel.GeneralErrorTitle, () => HomeActivity.GeneralErrorTitle, BindingMode.TwoWay));



            // The label title is bound TwoWay, while the name and department values below are
            // OneWay and only flow from the view model to the screen.
            _bindings.Add(this.SetBinding(() => MyProfileViewModel.HomeDepartmentLabel, () => HomeDepartmentLabel.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => MyProfileViewModel.ProfileName, () => Name.Text, BindingMode.OneWay));
            _bindings.Add(this.SetBinding(() => MyProfileViewModel.HomeDepartmentName, () => HomeDepartment.Text, BindingMode.OneWay));

            // TwoWay, so a change to Unauthorized on either the view model or HomeActivity is
            // copied to the other.
            _bindings.Add(this.SetBinding(() => MyProfileViewModel.Unauthorized, () => HomeActivity.Unauthorized, BindingMode.TwoWay));
        }





    }
}
