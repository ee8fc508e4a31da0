/*
 * Modal dialog that records how an alarm ended and whether the carrier returned home, writing each
 * choice straight into the shared CarrierProfileViewModel. MVVM Light bindings push the label
 * texts from the view model into the widgets. Pressing End asks the view model to send the
 * end-alarm request. The dialog closes itself only when an AlarmEndedMessage arrives on the
 * default Messenger or when Cancel is pressed. OnDestroy releases the bindings and the messenger
 * registration.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using GalaSoft.MvvmLight.Messaging;
using LanroNor.Common.Enumerators;
using RendaVan.Common.Messages;
using RendaVan.Droid.Fragments;
using RendaVan.Service.ViewModels;
using System;
using System.Collections.Generic;

namespace RendaVan.Droid.DialogFragments
{
    public class EndAlarmDialogFragment : DialogFragment
    {
        private CarrierProfileMapFragment CarrierProfileMapFragment;

        private CarrierProfileViewModel CarrierProfileViewModel;

        private View _view;
        private List<Binding> _bindings;

        private TextView EndAlarmTitle;
        private TextView ReturnedTitle;
        private TextView JournalTitle;         
        private RadioButton ConditionPlan;
        private RadioButton ConditionNoAction;
        private RadioButton ConditionOtherAction;
        private RadioButton ReturnedYes;
        private RadioButton ReturnedNo;
        private Button End;
        private Button Cancel;

        public EndAlarmDialogFragment(CarrierProfileViewModel carrierProfileViewModel, CarrierProfileMapFragment mapfragment)
        {
            CarrierProfileMapFragment = mapfragment;
            CarrierProfileViewModel = carrierProfileViewModel;
            // Registered in the constructor, so the dialog is listening before it is shown;
            // DismissAllowingStateLoss avoids an exception if the message arrives after the
            // activity has saved its state.
            Messenger.Default.Register<AlarmEndedMessage>(this, a => { this.DismissAllowingStateLoss(); });
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            _view = inflater.Inflate(Resource.Layout.fragment_end_alarm_dialog, container, false);
            SetupView();

            // Must exist before SetupBindings adds to it; OnDestroy later detaches every entry.
            _bindings = new List<Binding>();
            SetupBindings();

            // Requested here because DialogFragment sets the dialog's content view later, and a
            // window feature cannot be requested once content has been added.
            Dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
            Dialog.SetCanceledOnTouchOutside(false);

            // Resets the shared view model each time the view is created, so the previous dialog's
            // answers don't carry over; these defaults stand until a radio handler overwrites
            // them.
            CarrierProfileViewModel.AlarmEndedType = AlarmEndedType.AccordingToPlan;
            CarrierProfileViewModel.IsReturnedHome = true;

            return _view;
        }

        public override void OnDestroy()
        {
            // Detaching stops the bindings from writing into widgets of a destroyed view, and
            // unregistering drops the messenger's reference to this fragment.
            foreach (var binding in _bindings)
            {
                binding.Detach();
            }
            Messenger.Default.Unregister(this);
            base.OnDestroy();
        }

        private void SetupView()
        {
            EndAlarmTitle = _view.FindViewById<TextView>(Resource.Id.fragment_edit_end_alarm_title__textview__end_alarm);
            ReturnedTitle = _view.FindViewById<TextView>(Resource.Id.fragment_edit_end_alarm_title__textview__returned_title);
            JournalTitle = _view.FindViewById<TextView>(Resource.Id.fragment_edit_end_alarm_title__textview__journal_title);
            ConditionPlan = _view.FindViewById<RadioButton>(Resource.Id.fragment_edit_condition__radiobutton__plan);
            ConditionNoAction = _view.FindViewById<RadioButton>(Resource.Id.fragment_edit_condition__radiobutton__no_action);
            ConditionOtherAction = _view.FindViewById<RadioButton>(Resource.Id.fragment_edit_condition__radiobutton__other_action);
            ReturnedYes = _view.FindViewById<RadioButton>(Resource.Id.fragment_edit_condition__radiobutton__returned_yes);
            ReturnedNo = _view.FindViewById<RadioButton>(Resource.Id.fragment_edit_condition__radiobutton__returned_no);
            End = _view.FindViewById<Button>(Resource.Id.fragment_common__button__end);
            Cancel = _view.FindViewById<Button>(Resource.Id.fragment_common__textview__cancel);
        }

        private void SetupBindings()
        {
            // CheckedChange also fires on uncheck, after the newly checked button's, so each
            // handler writes its value only when its button becomes checked.
            ConditionPlan.CheckedChange += (s, e) => { if (e.IsChecked) CarrierProfileViewModel.AlarmEndedType = AlarmEndedType.AccordingToPlan; };
            ConditionNoAction.CheckedChange += (s, e) => { if (e.IsChecked) CarrierProfileViewModel.AlarmEndedType = AlarmEndedType.NoActionNeeded; };
            ConditionOtherAction.CheckedChange += (s, e) => { if (e.IsChecked) CarrierProfileViewModel.AlarmEndedType = AlarmEndedType.OtherActionNeeded; };
            ReturnedYes.CheckedChange += (s, e) => { if (e.IsChecked) CarrierProfileViewModel.IsReturnedHome = true; };
            ReturnedNo.CheckedChange += (s, e) => { if (e.IsChecked) CarrierProfileViewModel.IsReturnedHome = false; };
            Cancel.Click += (s, e) => { this.DismissAllowingStateLoss();  };
            End.Click += End_Click;

            // Each binding copies a localized label from the view model into a widget's text;
            // keeping them in _bindings lets OnDestroy detach them.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.EndAlarmTitle, () => EndAlarmTitle.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ReturnedTitle, () => ReturnedTitle.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.JournalTitle, () => JournalTitle.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ConditionPlan, () => ConditionPlan.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ConditionNoAction, () => ConditionNoAction.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ConditionOtherAction, () => ConditionOtherAction.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CheckBoxYesTitle, () => ReturnedYes.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CheckBoxNoTitle, () => ReturnedNo.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.EndTitle, () => End.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CommonCancel, () => Cancel.Text, BindingMode.TwoWay));
        }

        private async void End_Click(object sender, EventArgs e)
        {
            // The dialog stays open while this awaits and closes through the AlarmEndedMessage
            // handler; because this is an async void handler, an exception from SendEndAlarm is
            // not caught here.
            await CarrierProfileViewModel.SendEndAlarm();
        }
    }
}
