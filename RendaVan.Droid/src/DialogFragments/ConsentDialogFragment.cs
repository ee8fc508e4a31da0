/*
 * Shows a modal dialog where the user picks one of the carrier's devices from a spinner, sets its
 * consent to accepted, declined or charging, and saves it through CarrierProfileViewModel.
 * OnCreateView inflates the layout and looks up the views. It then wires the click and selection
 * handlers, fills the spinner, and binds labels and loading state from the view model. OnDestroy
 * detaches those bindings and unregisters from the messenger. Picking a device sets _chosenDevice
 * and ticks its radio button, the radio group maps the ticked label to HasGivenConsent, and Save
 * sends both to the view model. An EditedConsentTypeMessage closes the dialog.
 */
using Android.App;
using Android.Content;
using Android.OS;
using GalaSoft.MvvmLight.Helpers;
using GalaSoft.MvvmLight.Messaging;
using LanroNor.Common.DTO;
using LanroNor.Common.Enumerators;
using RendaVan.Droid.Activities;
using RendaVan.Service.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using DialogFragment = Android.Support.V4.App.DialogFragment;
using RendaVan.Common.Messages;
using Android.Content.Res;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Util;

namespace RendaVan.Droid.DialogFragments
{
    public class ConsentDialogFragment : DialogFragment
    {
        View _view;
        /// <summary>
        /// Every binding made in SetupBindings is kept here so OnDestroy can detach it. The list is
        /// created in OnCreateView before SetupBindings runs.
        /// </summary>
        List<Binding> _bindings;

        RadioGroup ConsentRadioButtons;
        RadioButton HasConsented;
        RadioButton Charging;
        RadioButton HasNotConsented;
        TextView Title;
        TextView Description;
        Button SaveButton;
        Button AbortButton;
        Spinner DeviceSpinner;
        LinearLayout ConsentLayout;

        private CarrierProfileViewModel CarrierProfileViewModel;
        private bool _buttonClickable;

        /// <summary>
        /// Consent chosen in the radio group. It is set by ConsentRadioButtons_CheckedChange and
        /// sent by SaveButton_Click, and it keeps its previous value when a ticked label matches
        /// none of the view model texts.
        /// </summary>
        private ConsentType HasGivenConsent;

        /// <summary>
        /// Device picked in the spinner. It is set only by DeviceSpinner_ItemSelected and read by
        /// SaveButton_Click and the colour checks.
        /// </summary>
        DeviceDTO _chosenDevice;


        private HomeActivity HomeActivity
        {
            get { return Activity as HomeActivity; }
        }

        /// <summary>
        /// Bound to CarrierProfileViewModel.ModalIsLoading in SetupBindings. While the view model
        /// reports loading, the save, abort and radio controls are disabled, and they are enabled
        /// again when it goes false. The setter touches views, so the binding must be made after
        /// SetupView.
        /// </summary>
        public bool ButtonClickableLoading
        {
            get { return _buttonClickable; }
            set
            {
                SetButtonState(!value);
                _buttonClickable = value;
            }
        }

        public ConsentDialogFragment(CarrierProfileViewModel carrierProfileViewModel)
        {
            CarrierProfileViewModel = carrierProfileViewModel;
            // The registration lives as long as the fragment and is removed in OnDestroy. The
            // dismiss allows state loss, so it does not fail if the message arrives after the
            // activity has saved its state.
            Messenger.Default.Register<EditedConsentTypeMessage>(this, m =>
            { 
                if (!(IsDetached || IsRemoving || this == null))
                {
                    this.DismissAllowingStateLoss();
                }
            });
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            _view = inflater.Inflate(Resource.Layout.consent_fragment_dialog, container, false);

            // Views must be looked up first because each later setup step uses them.
            SetupView();

            _bindings = new List<Binding>();

            SetupEvents();

            SetupSpinner();

            SetupBindings();

            // Touching outside the dialog does not close it; only save, abort or the message do.
            Dialog.SetCanceledOnTouchOutside(false);

            return _view;
        }

        public override void OnDestroy()
        {
            // Detaching the bindings and unregistering stops view model changes and messages from
            // reaching this fragment's views after it is destroyed.
            foreach (var binding in _bindings)
            {
                binding.Detach();
            }
            Messenger.Default.Unregister(this);
            base.OnDestroy();
        }

        private void SetupView()
        {
            ConsentRadioButtons = _view.FindViewById<RadioGroup>(Resource.Id.consentRadioButtons);
            HasConsented = _view.FindViewById<RadioButton>(Resource.Id.haveConsented);
            Charging = _view.FindViewById<RadioButton>(Resource.Id.charging);
            HasNotConsented = _view.FindViewById<RadioButton>(Resource.Id.haveNotGivenPermission);
            Title = _view.FindViewById<TextView>(Resource.Id.dialog_title);
            Description = _view.FindViewById<TextView>(Resource.Id.description);
            SaveButton = _view.FindViewById<Button>(Resource.Id.saveButton);
            AbortButton = _view.FindViewById<Button>(Resource.Id.abortButton);
            DeviceSpinner = _view.FindViewById<Spinner>(Resource.Id.deviceSpinner);
            ConsentLayout = _view.FindViewById<LinearLayout>(Resource.Id.ConsentlinearLayout);
        }

        private void SetupEvents()
        {
            ConsentRadioButtons.CheckedChange += ConsentRadioButtons_CheckedChange;
            SaveButton.Click += SaveButton_Click;
            AbortButton.Click += AbortButton_Click;
        }

        private void SetupBindings()
        {
            // Labels flow from the view model into the views. ConsentRadioButtons_CheckedChange
            // compares button text with these same view model strings, so the texts bound here
            // decide which consent type a tick maps to.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.HasGivenConsent, () => HasConsented.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.HasNotGivenConsentCharging, () => Charging.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.HasNotGivenConsent, () => HasNotConsented.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ConsentViewTitle, () => Title.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ConsentDescription, () => Description.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.SaveButtonText, () => SaveButton.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.AbortButtonText, () => AbortButton.Text, BindingMode.TwoWay));

            //Modal, general error message
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ModalIsLoading, () => HomeActivity.ModalLoading, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ModalLoadingMessage, () => HomeActivity.ModalLoadingText, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.GeneralErrorMessage, () => HomeActivity.GeneralErrorMessage, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.GeneralErrorTitle, () => HomeActivity.GeneralErrorTitle, BindingMode.TwoWay));

            // ModalIsLoading is bound a second time, into this fragment's own property, so loading
            // also locks the dialog's controls.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ModalIsLoading, () => ButtonClickableLoading, BindingMode.TwoWay));
        }

        private void SetButtonState(bool val)
        {
            SaveButton.Enabled = val;
            AbortButton.Enabled = val;
            ConsentRadioButtons.Enabled = val;
        }

        private void SetupSpinner()
        {
            var deviceNames = new List<string>();
            // Names are added in the order Devices enumerates. DeviceSpinner_ItemSelected relies
            // on that order by indexing Devices.ToArray() with the spinner position.
            foreach (var device in CarrierProfileViewModel.Devices)
            {
                deviceNames.Add(device.Name);
            }

            // The adapter is built on the parent fragment's activity, so this dialog expects a
            // parent fragment when it is shown.
            var spinnerArrayAdapter = new ArrayAdapter<string>(ParentFragment.Activity, Resource.Layout.custom_device_spinner_style, deviceNames);
            spinnerArrayAdapter?.SetDropDownViewResource(Resource.Layout.device_spinner_dropdown);
            DeviceSpinner.Adapter = spinnerArrayAdapter;
            DeviceSpinner.ItemSelected += DeviceSpinner_ItemSelected;

            var index = 0;

            // Finds the position of CurrentDevice using ==. Example: with three devices and
            // CurrentDevice second, the loop stops at index 1 and the spinner selects it. If
            // CurrentDevice is not in the list, index ends equal to Count and no selection is set.
            foreach (var device in CarrierProfileViewModel.Devices)
            {
                if(device == CarrierProfileViewModel.CurrentDevice)
                {
                    break;
                }
                index++;
            }

            if(index < CarrierProfileViewModel.Devices.Count)
            {
                DeviceSpinner.SetSelection(index);
            }
        }

        private void DeviceSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            // e.Position matches the Devices order used to fill the adapter in SetupSpinner.
            _chosenDevice = CarrierProfileViewModel.Devices.ToArray()[e.Position];

            var consentType = _chosenDevice.ConsentType;

            // Ticking a radio button here raises ConsentRadioButtons_CheckedChange, which updates
            // HasGivenConsent, so the stored choice follows the device's saved consent. A consent
            // type outside these three leaves the buttons as they were.
            if(consentType == ConsentType.Accepted)
            {
                HasConsented.Checked = true;
                HasNotConsented.Checked = false;
                Charging.Checked = false;
            }

            if(consentType == ConsentType.Declined)
            {
                HasNotConsented.Checked = true;
                HasConsented.Checked = false;
                Charging.Checked = false;
            }

            if (consentType == ConsentType.Charging)
            {
                Charging.Checked = true;
                HasConsented.Checked = false;
                HasNotConsented.Checked = false;
            }

            // When the picked device differs from the current one, the save button gets the base
            // colour and white text.
            if (_chosenDevice != CarrierProfileViewModel.CurrentDevice)
            {
                SaveButton.SetBackgroundColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.colorbase_500)));
                SaveButton.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.default_text_color_white)));
            }
        }

        private void ConsentRadioButtons_CheckedChange(object sender, RadioGroup.CheckedChangeEventArgs e)
        {
            // The ticked button is found by id, and its text is matched against the view model
            // labels bound in SetupBindings.
            var radioButton = _view.FindViewById<RadioButton>(e.CheckedId);
            string radioButtonText = radioButton.Text;

            if (radioButtonText.Equals(CarrierProfileViewModel.HasGivenConsent))
            {
                HasGivenConsent = ConsentType.Accepted;
            }
            else if (radioButtonText.Equals(CarrierProfileViewModel.HasNotGivenConsent))
            {
                HasGivenConsent = ConsentType.Declined;
            }
            else if (radioButtonText.Equals(CarrierProfileViewModel.HasNotGivenConsentCharging))
            {
                HasGivenConsent = ConsentType.Charging;
            }

            if (_chosenDevice != CarrierProfileViewModel.CurrentDevice)
            {
                SaveButton.SetBackgroundColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.colorbase_500)));
                SaveButton.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.default_text_color_white)));
            }
            else
            {
                SaveButton.SetBackgroundColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.colorbase_500)));
                SaveButton.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.default_text_color_white)));
            }
        }

        private async void SaveButton_Click(object sender, EventArgs e)
        {
            // The old consent is kept so a failed save can put the device and the radio buttons
            // back to it.
            var previousConsentType = _chosenDevice.ConsentType;
            // The returned bool tells whether the save completed.
            var complete = await CarrierProfileViewModel.SaveConsentType(_chosenDevice, HasGivenConsent);

            if (!complete)
            {
                _chosenDevice.ConsentType = previousConsentType;
                Charging.Checked = previousConsentType == ConsentType.Charging;
                HasConsented.Checked = previousConsentType == ConsentType.Accepted;
                HasNotConsented.Checked = previousConsentType == ConsentType.Declined;
            }
            else
            {
                // A completed save makes the saved device the view model's current device.
                CarrierProfileViewModel.CurrentDevice = _chosenDevice;
            }

            if (_chosenDevice != CarrierProfileViewModel.CurrentDevice)
            {
                CarrierProfileViewModel.CurrentDevice = _chosenDevice;
                DismissAllowingStateLoss();
            }
        }

        private void AbortButton_Click(object sender, EventArgs e)
        {
            this.DismissAllowingStateLoss();
        }

        public override void OnActivityCreated(Bundle savedInstanceState) {

            // The no-title feature has to be requested before base.OnActivityCreated, because
            // DialogFragment sets the dialog's content view there and window features cannot be
            // requested after that.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            base.OnActivityCreated(savedInstanceState);
            // Applies the window animation style to this dialog.
            Dialog.Window.Attributes.WindowAnimations = RendaVan.Droid.Resource.Style.animationForConsentInformation;
            
        }
    }
}
