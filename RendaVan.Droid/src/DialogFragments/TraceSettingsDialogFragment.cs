/*
 * Shows a modal settings dialog for the carrier map with three switches: own position, geofence
 * and satellite view. The switches start from the CarrierProfileViewModel's flags. Each toggle
 * enables or greys out the save button depending on whether that switch now differs from the view
 * model. Saving writes the values back and asks the map fragment to rebuild. When the geofence
 * setting changed, it also saves that setting and refreshes the geofence overlay. Bindings feed
 * the view model's loading and error state to the hosting HomeActivity until OnDestroy detaches
 * them.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using RendaVan.Service.ViewModels;
using RendaVan.Droid.Fragments;
using Android.Graphics;
using GalaSoft.MvvmLight.Helpers;
using Android.Support.V4.Content;
using RendaVan.Droid.Activities;

namespace RendaVan.Droid.DialogFragments
{
    public class TraceSettingsDialogFragment : DialogFragment
    {
        private View _view;
        private List<Binding> _bindings = new List<Binding>();

        private CarrierProfileViewModel CarrierProfileViewModel;
        private CarrierProfileMapFragment CarrierProfileMapFragment;
        private HomeActivity HomeActivity;

        private Switch ShowOwnPosition, ShowGeofence, ViewSatellite;
        private Button SaveBtn, CancelBtn;
        private TextView SettingsTitle;
        private LinearLayout AlarmView;

        /// <summary>
        /// Used when the system re-creates the fragment; the view model then stays null and
        /// OnCreateView closes the dialog.
        /// </summary>
        public TraceSettingsDialogFragment()
        {
        }

        /// <summary>
        /// The view model supplies state, the map fragment is redrawn after saving and the activity
        /// shows the loading overlay.
        /// </summary>
        public TraceSettingsDialogFragment(CarrierProfileViewModel carrierProfileViewModel, CarrierProfileMapFragment mapfragment, HomeActivity homeActivity)
        {
            CarrierProfileViewModel = carrierProfileViewModel;
            CarrierProfileMapFragment = mapfragment;
            HomeActivity = homeActivity;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            // Must precede base.OnActivityCreated, where the dialog's content is set, since window
            // features cannot be requested afterwards.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            base.OnActivityCreated(savedInstanceState);
            Dialog.Window.Attributes.WindowAnimations = Resource.Style.MyDialogTheme;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // Without a view model nothing can be bound or read, so the dialog closes itself and
            // returns no view.
            if (CarrierProfileViewModel == null)
            {
                DismissAllowingStateLoss();
                return null;
            }
            _view = inflater.Inflate(Resource.Layout.trace_settings_dialog, container, false);
            SetupVIew();
            _bindings = new List<Binding>();
            SetupBindings();
            SetupEvents();
            // Both outside taps and the back key are ignored, so the dialog closes only through
            // Save or Cancel.
            Dialog.SetCanceledOnTouchOutside(false);
            Dialog.SetCancelable(false);
            AlarmView.Visibility = ViewStates.Visible;
            // Switch states are loaded after SetupEvents. A CheckedChange raised here finds the
            // switch equal to the view model and greys out Save.
            ShowOwnPosition.Checked = CarrierProfileViewModel.ShowUserPosition;
            ShowGeofence.Checked = CarrierProfileViewModel.ShowGeofence;
            ViewSatellite.Checked = CarrierProfileViewModel.EnableSatelliteView;
            return _view;
        }

        public override void OnDestroy()
        {
            // Detaching stops this dismissed dialog's bindings from updating the view model and
            // the HomeActivity properties.
            foreach (var binding in _bindings)
            {
                binding.Detach();
            }
            base.OnDestroy();
        }

        private void SetupVIew()
        {
            ShowGeofence = _view.FindViewById<Switch>(Resource.Id.show_geofence_switch);
            ShowOwnPosition = _view.FindViewById<Switch>(Resource.Id.show_own_position_switch);
            SaveBtn = _view.FindViewById<Button>(Resource.Id.save_button);
            CancelBtn = _view.FindViewById<Button>(Resource.Id.cancel_button);
            SettingsTitle = _view.FindViewById<TextView>(Resource.Id.settings_title);
            AlarmView = _view.FindViewById<LinearLayout>(Resource.Id.please_respond_view);
            ViewSatellite = _view.FindViewById<Switch>(Resource.Id.view_satellite_switch);
        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {
            // Position is stored directly, while satellite view is persisted through
            // SaveSatelliteMapViewChanges before its flag is set. InitMap then rebuilds the map
            // with the new flags.
            CarrierProfileViewModel.ShowUserPosition = ShowOwnPosition.Checked;
            CarrierProfileViewModel.SaveSatelliteMapViewChanges(ViewSatellite.Checked);
            CarrierProfileViewModel.EnableSatelliteView = ViewSatellite.Checked;
            CarrierProfileMapFragment.InitMap();
            // The dialog closes before the geofence step, which runs under the activity's loading
            // overlay.
            DismissAllowingStateLoss();

            HomeActivity.ModalLoadingText = CarrierProfileViewModel.UpdatingTraceIntervalLoadingText; 
            HomeActivity.ModalLoading = true;

            // The geofence is saved and redrawn only when its switch differs from the stored flag.
            // For example, with true stored and the switch off, false is saved, the flag updated
            // and the map refreshed.
            if (CarrierProfileViewModel.ShowGeofence != ShowGeofence.Checked)
            {
                CarrierProfileViewModel.SaveGeofenceChanges(ShowGeofence.Checked);
                CarrierProfileViewModel.ShowGeofence = ShowGeofence.Checked;
                CarrierProfileMapFragment.RefreshForGeofence();
            }

            // The overlay is cleared again once the geofence step returns.
            HomeActivity.ModalLoadingText = string.Empty; 
            HomeActivity.ModalLoading = false;
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            DismissAllowingStateLoss();
        }

        private void ShowOwnPosition_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // Each handler compares only its own switch with the view model, so the Save state
            // follows the switch toggled last.
            if(CarrierProfileViewModel.ShowUserPosition != ShowOwnPosition.Checked)
            {
                EnableButton();
            }
            else
            {
                DisableButton();
            }
        }

        private void ShowGeofence_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if(CarrierProfileViewModel.ShowGeofence != ShowGeofence.Checked)
            {
                EnableButton();
            }
            else
            {
                DisableButton();
            }
        }

        private void SatelliteView_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if(CarrierProfileViewModel.EnableSatelliteView != ViewSatellite.Checked)
            {
                EnableButton();
            }
            else
            {
                DisableButton();
            }
        }

        private void EnableButton()
        {
            // Clickable decides whether taps register; the "unselected" colour pair marks the
            // button as active.
            SaveBtn.Clickable = true;
            SaveBtn.SetBackgroundColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.btn_background_unselected)));
            SaveBtn.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.textColor_unselected)));
        }

        private void DisableButton()
        {
            // The "selected" colour pair marks the inactive state set alongside Clickable = false.
            SaveBtn.Clickable = false;
            SaveBtn.SetBackgroundColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.btn_background_selected)));
            SaveBtn.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.textColor_selected)));
        }

        private void SetupBindings()
        {
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.SettingsShowGeofence, () => ShowGeofence.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.SettingsTitle, () => SettingsTitle.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ViewSatelliteLabel, () => ViewSatellite.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.SettingsShowOwnPosition, () => ShowOwnPosition.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.SaveButtonText, () => SaveBtn.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CommonCancel, () => CancelBtn.Text, BindingMode.TwoWay));

            // These four link the view model's loading and error state with HomeActivity
            // properties, so the activity shows the overlay and errors raised while this dialog is
            // open.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ModalIsLoading, () => HomeActivity.ModalLoading, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ModalLoadingMessage, () => HomeActivity.ModalLoadingText, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.GeneralErrorMessage, () => HomeActivity.GeneralErrorMessage, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.GeneralErrorTitle, () => HomeActivity.GeneralErrorTitle, BindingMode.TwoWay));
        }

        private void SetupEvents()
        {
            SaveBtn.Click += SaveBtn_Click;
            CancelBtn.Click += CancelBtn_Click;
            ShowOwnPosition.CheckedChange += ShowOwnPosition_CheckedChange;
            ShowGeofence.CheckedChange += ShowGeofence_CheckedChange;
            ViewSatellite.CheckedChange += SatelliteView_CheckedChange;
        }
    }
}
