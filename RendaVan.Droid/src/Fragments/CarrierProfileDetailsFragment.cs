/*
 * Shows the details tab of a profile held in a view model fetched from App.Locator, starting the
 * app first when it is not yet initialized. OnCreate binds that view model's loading, error and
 * unauthorized state two-way to HomeActivity. OnCreateView inflates the layout only once, then
 * refreshes the loading snackbar and rebuilds the expandable list on every call. OnDestroy
 * detaches the bindings, so they last as long as the fragment instance, not its view.
 */
using System.Collections.Generic;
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
    /// <summary>
    /// Details tab of a monitored person's profile, reading the shared CarrierProfileViewModel.
    /// </summary>
    public class CarrierProfileDetailsFragment : Android.Support.V4.App.Fragment
    {
        private Android.Support.V7.Widget.Toolbar _toolbar;

        private List<Binding> _bindings = new List<Binding>();

        public RendaVan.Droid.Activities.HomeActivity HomeActivity;

        public View view;

        private Android.Support.Design.Widget.Snackbar _snackLoading;
        /// <summary>
        /// Each read goes through App.Locator, so this fragment and any other screen reading
        /// CarrierProfileDetails see the same locator-provided view model.
        /// </summary>
        public CarrierProfileViewModel CarrierProfileViewModel => App.IsInitialized
             ? App.Locator.CarrierProfileDetails
             : App.Init(Startup.Initialize()).CarrierProfileDetails;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            HomeActivity = Activity as RendaVan.Droid.Activities.HomeActivity;
            // SetupBindings reads HomeActivity, so HomeActivity must be assigned before this call.
            SetupBindings();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            HasOptionsMenu = true;

            // The view is inflated once and reused, but the list is rebuilt on every OnCreateView
            // so it reflects the latest view model state.
            if (view == null)
            {
                view = inflater.Inflate(Resource.Layout.fragment_carrierprofile_details, container, false);
                // Indefinite snackbar shown while only partial data is present; it is dismissed
                // once full data arrives.
                _snackLoading = Snackbar.Make(view, CarrierProfileViewModel?.DetailsLoadingText, Snackbar.LengthIndefinite);
                InitiateViewElements();
            }
            // Runs even when the cached view is returned, so coming back to the tab picks up data
            // loaded meanwhile.
            InitializeViewModel();
            return view;
        }

        public override void OnDestroy()
        {
            foreach (var binding in _bindings)
            {
                // Bindings are created in OnCreate, so they are released here rather than in
                // OnDestroyView.
                binding.Detach();
            }
            base.OnDestroy();
        }

        private void InitiateViewElements()
        {
            _toolbar = Activity.FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);


        }

        private void SetupBindings()
        {
            // Two-way, so the activity's modal and error state and the view model's stay in step
            // whichever side changes.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ModalIsLoading, () => HomeActivity.ModalLoading, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ModalLoadingMessage, () => HomeActivity.ModalLoadingText, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.GeneralErrorMessage, () => HomeActivity.GeneralErrorMessage, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.GeneralErrorTitle, () => HomeActivity.GeneralErrorTitle, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.Unauthorized, () => HomeActivity.Unauthorized, BindingMode.TwoWay));
        }

        /// <summary>
        /// Uses view, so it must run only after OnCreateView has inflated it.
        /// </summary>
        public void InitializeViewModel()
        {
            // The snackbar applies only when the details tab is the selected tab; with neither
            // full nor partial data it is left as it is.
            if (CarrierProfileViewModel.SelectedTabIndex == 0)
            {
                if (CarrierProfileViewModel.HasData)
                {
                    _snackLoading?.Dismiss();
                }
                else if (CarrierProfileViewModel.HasPartialData)
                {
                    _snackLoading?.Show();
                }
            }

            //ExpandableListView View
            if (CarrierProfileViewModel.Id > 0)
            {
                // Reached only for a positive Id; otherwise the list keeps whatever adapter it
                // already had.
                var expandableListView = view.FindViewById<ExpandableListView>(Resource.Id.carrierProfile_expandableListView);
                // A new adapter is built on each call; it receives the view model itself and the
                // activity.
                expandableListView.SetAdapter(new ExpandableCarrierProfileAdapter(HomeActivity, CarrierProfileViewModel));
                expandableListView.ExpandGroup(0);
            }
        }
    }
}
