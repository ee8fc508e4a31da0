/*
 * Shows a dialog where the user reports a visit to a carrier: whether the person was reached,
 * whether contact was accepted, whether they consent, their condition and free text. The answers
 * go into a shared CarrierProfileViewModel. OnCreateView works in a fixed order: find the views,
 * attach click handlers, bind view model strings to the controls, then reset the answers. Two
 * sections are shown or hidden by the user, and Save_Click reads that visibility to decide which
 * answers to overwrite before SendAtCarrier is awaited. OnDestroy detaches the bindings and ends
 * the messenger registration made in the constructor.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Widget;
using RendaVan.Droid.Fragments;
using RendaVan.Service.ViewModels;
using Android.Views;
using static GalaSoft.MvvmLight.Helpers.Extensions;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Helpers;
using LanroNor.Common.Enumerators;
using RendaVan.Common.Messages;

namespace RendaVan.Droid.DialogFragments
{
    /// <summary>
    /// Built directly with its view model and map fragment, so the caller must supply both before
    /// the dialog is shown.
    /// </summary>
    public class ArrivedAtCarrierDialogFragment : DialogFragment
    {
        public CarrierProfileMapFragment CarrierProfileMapFragment;

        /// <summary>
        /// Shared with the caller: answers chosen here are written into it, and SendAtCarrier sends
        /// from it.
        /// </summary>
        public CarrierProfileViewModel CarrierProfileViewModel;

        #region Private fields

        /// <summary>
        /// Root of the inflated layout; SetupView finds every control under it, so it must be set
        /// first.
        /// </summary>
        private View _view;

        private TextView ArrivedAtCarrierTitle;

        private TextView ConsentingTitle;

        private TextView ConditionTitle;

        private TextView ContactAcceptedTitle;

        private TextView ContactedWithPersonText;

        private RadioButton ConnectedWithPersonYes;

        private RadioButton ConnectedWithPersonNo;

        private RadioButton ContactAcceptedYes;

        private RadioButton ContactAcceptedNo;

        private RadioButton ConsentingYes;

        private RadioButton ConsentingNo;

        private RadioButton ConditionCalm;

        private RadioButton ConditionAnxious;

        private RadioButton ConditionIll;

        private Button Save;

        private Button Cancel;

        private EditText AdditionalInfoText;

        private Android.Support.Design.Widget.TextInputLayout AdditionalInfoLayout;

        private LinearLayout ContactedWithPerson;

        private LinearLayout RegisterSituationLayout;

        private CheckBox RegisterSituationCheckBox;

        #endregion Private fields

        /// <summary>
        /// Every binding made in SetupBindings is kept here so that OnDestroy can detach it.
        /// </summary>
        private List<Binding> _bindings = new List<Binding>();

        #region Constructor

        public ArrivedAtCarrierDialogFragment(CarrierProfileViewModel carrierProfileViewModel, CarrierProfileMapFragment mapfragment)
        {
            CarrierProfileMapFragment = mapfragment;
            CarrierProfileViewModel = carrierProfileViewModel;
            // Any AlarmArrivedAtCarrierMessage on the default messenger closes this dialog. The
            // state-loss variant avoids the exception a plain dismiss throws once the activity has
            // saved its state.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<AlarmArrivedAtCarrierMessage>(this, a => DismissAllowingStateLoss());
        }

        #endregion Constructor

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // attachToRoot is false because the dialog window, not the container, hosts this view.
            _view = inflater.Inflate(Resource.Layout.fragment_arrived_at_carrier, container, false);
            SetupView();
            Save.Clickable = false;
            SetupEvents();
            SetupBindings();
            // This runs here, before the dialog's content is set, because a window feature can't
            // be requested after that.
            Dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
            Dialog.SetCanceledOnTouchOutside(false);
            // Runs last, so the controls it touches exist and the bindings are already attached
            // when the defaults are written.
            ResetValuesToDefault();
            return _view;
        }

        public override void OnDestroy()
        {
            // Detaching stops the bindings from pushing view model changes into views that are
            // gone.
            foreach (var binding in _bindings)
            {
                binding.Detach();
            }
            // Pairs with the registration in the constructor, so a later message no longer reaches
            // this destroyed dialog.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister(this);
            base.OnDestroy();
        }

        #region Private methods

        private void SetupView()
        {
            // SetupEvents and SetupBindings use every field set here, so each of these ids must
            // exist in the inflated layout.
            ArrivedAtCarrierTitle = _view.FindViewById<TextView>(Resource.Id.arrivedAtCarrierTitle);
            ConsentingTitle = _view.FindViewById<TextView>(Resource.Id.ConsentingTitle);
            ConditionTitle = _view.FindViewById<TextView>(Resource.Id.ConditionTitle);
            ContactAcceptedTitle = _view.FindViewById<TextView>(Resource.Id.ContactAcceptedTitle);
            ContactAcceptedYes = _view.FindViewById<RadioButton>(Resource.Id.ContactAcceptedYes);
            ContactAcceptedNo = _view.FindViewById<RadioButton>(Resource.Id.ContactAcceptedNo);
            ConsentingYes = _view.FindViewById<RadioButton>(Resource.Id.ConsentingYes);
            ConsentingNo = _view.FindViewById<RadioButton>(Resource.Id.ConsentingNo);
            ConditionCalm = _view.FindViewById<RadioButton>(Resource.Id.ConditionCalm);
            ConditionAnxious = _view.FindViewById<RadioButton>(Resource.Id.ConditionAnxious);
            ConditionIll = _view.FindViewById<RadioButton>(Resource.Id.ConditionIll);
            Save = _view.FindViewById<Button>(Resource.Id.Save);
            Cancel = _view.FindViewById<Button>(Resource.Id.Cancel);
            AdditionalInfoText = _view.FindViewById<EditText>(Resource.Id.AdditionalInfoText);
            AdditionalInfoLayout = _view.FindViewById<Android.Support.Design.Widget.TextInputLayout>(Resource.Id.AdditionalInfoLayout);
            ContactedWithPerson = _view.FindViewById<LinearLayout>(Resource.Id.ContactedWithPerson);
            ContactedWithPersonText = _view.FindViewById<TextView>(Resource.Id.ContactedWithPersonText);
            ConnectedWithPersonYes = _view.FindViewById<RadioButton>(Resource.Id.ConnectedWithPersonYes);
            ConnectedWithPersonNo = _view.FindViewById<RadioButton>(Resource.Id.ConnectedWithPersonNo);
            RegisterSituationLayout = _view.FindViewById<LinearLayout>(Resource.Id.RegisterSituationLayout);
            RegisterSituationCheckBox = _view.FindViewById<CheckBox>(Resource.Id.RegisterSituationCheckBox);
        }

        private void SetupEvents()
        {
            // Each radio button writes its answer into the view model when clicked. Nothing writes
            // back to the Checked states, so what they show comes only from user clicks and
            // ResetValuesToDefault.
            ConditionAnxious.Click += (s, e) => CarrierProfileViewModel.HealthCondition = CarrierHealthCondition.Anxious;
            ConditionCalm.Click += (s, e) => CarrierProfileViewModel.HealthCondition = CarrierHealthCondition.Calm;
            ConditionIll.Click += (s, e) => CarrierProfileViewModel.HealthCondition = CarrierHealthCondition.Ill;

            ContactAcceptedYes.Click += (s, e) => CarrierProfileViewModel.IsContactAccepted = true;
            ContactAcceptedNo.Click += (s, e) => CarrierProfileViewModel.IsContactAccepted = false;

            ConsentingYes.Click += (s, e) => CarrierProfileViewModel.IsConsenting = true;
            ConsentingNo.Click += (s, e) => CarrierProfileViewModel.IsConsenting = false;

            // Cancel closes without sending. Answers already written to the shared view model stay
            // there until the next reset.
            Cancel.Click += (s, e) => DismissAllowingStateLoss();
            Save.Click += Save_Click;

            // This section's visibility is the only record of the reached-person answer;
            // Save_Click treats Gone as not reached.
            ConnectedWithPersonYes.Click += (s, e) => ContactedWithPerson.Visibility = ViewStates.Visible;
            ConnectedWithPersonNo.Click += (s, e) => ContactedWithPerson.Visibility = ViewStates.Gone;

            RegisterSituationCheckBox.Click += RegisterSituationCheckBox_Click;
        }

        /// <summary>
        /// Copies the checkbox state into the visibility of the registration section, which
        /// Save_Click later reads as whether the situation was registered.
        /// </summary>
        private void RegisterSituationCheckBox_Click(object sender, System.EventArgs e)
        {
            if (RegisterSituationCheckBox.Checked)
                RegisterSituationLayout.Visibility = ViewStates.Visible;
            else
                RegisterSituationLayout.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Contact accepted and consenting both start as yes, which matches a report where nothing
        /// is changed. The health condition starts as calm, with its button checked to match, until
        /// a condition button is clicked or Save_Click overwrites it.
        /// </summary>
        private void ResetValuesToDefault()
        {
            // Only the view model is set for these two answers; their yes buttons are not checked
            // here, unlike the calm button below.
            CarrierProfileViewModel.IsContactAccepted = true;

            CarrierProfileViewModel.HealthCondition = CarrierHealthCondition.Calm;
            ConditionCalm.Checked = true;

            CarrierProfileViewModel.IsConsenting = true;

            // Cleared because the shared view model may still hold text from an earlier report, or
            // the not-arrived text that Save_Click stores.
            CarrierProfileViewModel.AdditionalInfo = string.Empty;
        }

        private void SetupBindings()
        {
            // Each binding names the view model property as source, so its current string is
            // pushed into the control when the binding is created.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ArrivedAtCarrierTitle, () => ArrivedAtCarrierTitle.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ContactAcceptedTitle, () => ContactAcceptedTitle.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ConsentingTitle, () => ConsentingTitle.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ConditionTitle, () => ConditionTitle.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CommonYes, () => ContactAcceptedYes.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CommonYes, () => ConsentingYes.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CommonNo, () => ContactAcceptedNo.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CommonNo, () => ConsentingNo.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CommonYes, () => ConnectedWithPersonYes.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ContactedWithPersonText, () => ContactedWithPersonText.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CommonNo, () => ConnectedWithPersonNo.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.HealthConditionCalm, () => ConditionCalm.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.RegisterSituationCheckBoxText, () => RegisterSituationCheckBox.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.HealthConditionAnxious, () => ConditionAnxious.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.HealthConditionIll, () => ConditionIll.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CommonSave, () => Save.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CommonCancel, () => Cancel.Text, BindingMode.TwoWay));
            // The hint uses Default mode, so it only follows the view model.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.AdditionalInfoHint, () => AdditionalInfoLayout.Hint, BindingMode.Default));
            // The free text field is the real input among these bindings: typing updates
            // AdditionalInfo, which Save_Click may still replace.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.AdditionalInfo, () => AdditionalInfoText.Text, BindingMode.TwoWay));
        }

        /// <summary>
        /// Turns the visibility of the sections into the values that are reported. Person not
        /// reached: every field is forced to the not-arrived state. Person reached but situation
        /// not registered: only the condition becomes NotRegistered, and consent and acceptance keep
        /// their answers.
        /// </summary>
        private async void Save_Click(object sender, System.EventArgs e)
        {
            // Example: the user clicks No for the reached person, the section becomes Gone, and
            // all four values are overwritten, with anything typed replaced by the
            // NotArrivedToCarrier text.
            if (ContactedWithPerson.Visibility == ViewStates.Gone)
            {
                CarrierProfileViewModel.HealthCondition = CarrierHealthCondition.NotRegistered;
                CarrierProfileViewModel.IsConsenting = false;
                CarrierProfileViewModel.IsContactAccepted = false;
                CarrierProfileViewModel.AdditionalInfo = CarrierProfileViewModel.NotArrivedToCarrier;
            }
            else if (ContactedWithPerson.Visibility == ViewStates.Visible && RegisterSituationLayout.Visibility == ViewStates.Gone)
            {
                // Example: the person was reached but the checkbox was left unchecked. Condition
                // becomes NotRegistered even if Ill was clicked. If the section were Invisible,
                // neither branch would run.
                CarrierProfileViewModel.HealthCondition = CarrierHealthCondition.NotRegistered;
            }
            // Nothing here closes the dialog after sending; it closes through Cancel or an
            // AlarmArrivedAtCarrierMessage.
            await CarrierProfileViewModel.SendAtCarrier();
        }

        #endregion Private methods
    }
}
