/*
 * Shows a modal dialog where the user picks a reason for creating an alarm (action plan, health
 * risk or other), writes a comment when the reason is other, and asks CarrierProfileViewModel to
 * create it. OnCreateView inflates the layout, finds the views, hooks up the radio group, buttons
 * and comment field, and binds the labels from the view model. OnDestroy detaches the bindings and
 * unregisters from the messenger. The radio group sets _traceReasonType and shows or hides the
 * comment field. CreateButtonClickable keeps the create button's look and clickability in step
 * with the choice and the comment length, and an AlarmCreatedMessage closes the dialog.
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
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using DialogFragment = Android.Support.V4.App.DialogFragment;
using RendaVan.Common.Messages;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Text;

namespace RendaVan.Droid.DialogFragments
{
    public class CreateAlarmDialogFragment : DialogFragment
    {
        View _view;
        /// <summary>
        /// Every binding made in SetupBindings is kept here so OnDestroy can detach it.
        /// </summary>
        List<Binding> _bindings;
        public CarrierProfileViewModel CarrierProfileViewModel;
        /// <summary>
        /// Reason picked in the radio group. It is written only by MotiveCreateAlarm_CheckedChange
        /// and sent by CreateAlarm_Click.
        /// </summary>
        TraceReasonType _traceReasonType;

        private TextView Title;
        private TextView Description;
        private TextView JournalTitle;
        private RadioGroup MotiveCreateAlarm;
        private RadioButton AccordingToHandlingplan;
        private RadioButton Healthrisk;
        private RadioButton Other;
        private TextInputLayout MotiveComment;
        private EditText MotiveSearchComment;
        private Button CreateAlarm;
        private Button Abort;

        public CreateAlarmDialogFragment(CarrierProfileViewModel carrierProfileViewModel)
        {
            CarrierProfileViewModel = carrierProfileViewModel;
            // The dialog closes on this message rather than in CreateAlarm_Click, so it stays open
            // until the view model reports that the alarm was made. The registration is removed in
            // OnDestroy.
            Messenger.Default.Register<AlarmCreatedMessage>(this, a => 
            { 
                DismissAllowingStateLoss();
            });

        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            _view = inflater.Inflate(Resource.Layout.create_alarm_dialog_fragment, container, false);

            SetupView();

            _bindings = new List<Binding>();

            SetupEvents();

            SetupBindings();

            // Touching outside the dialog does not close it.
            Dialog.SetCanceledOnTouchOutside(false);

            return _view;
        }

        public override void OnDestroy()
        {
            foreach (var binding in _bindings)
            {
                binding.Detach();
            }
            Messenger.Default.Unregister(this);
            base.OnDestroy();
        }

        private void SetupView()
        {
            Title = _view.FindViewById<TextView>(Resource.Id.dialog_title);
            Description = _view.FindViewById<TextView>(Resource.Id.description);
            JournalTitle = _view.FindViewById<TextView>(Resource.Id.journalTitle);
            MotiveCreateAlarm = _view.FindViewById<RadioGroup>(Resource.Id.motiveCreateAlarm);
            AccordingToHandlingplan = _view.FindViewById<RadioButton>(Resource.Id.accordingToHandlingPlan);
            Healthrisk = _view.FindViewById<RadioButton>(Resource.Id.healthRisk);
            Other = _view.FindViewById<RadioButton>(Resource.Id.other);
            MotiveComment = _view.FindViewById<TextInputLayout>(Resource.Id.MotiveComment);
            MotiveSearchComment = _view.FindViewById<EditText>(Resource.Id.motiveSearchComment);
            CreateAlarm = _view.FindViewById<Button>(Resource.Id.createAlarm);
            Abort = _view.FindViewById<Button>(Resource.Id.abort);
        }

        private void SetupEvents()
        {
            MotiveCreateAlarm.CheckedChange += MotiveCreateAlarm_CheckedChange;
            CreateAlarm.Click += CreateAlarm_Click;
            Abort.Click += Abort_Click;
            // Each edit of the comment re-checks whether create may be pressed, which matters when
            // other is ticked and the five-character minimum applies.
            MotiveSearchComment.TextChanged += (object sender, Android.Text.TextChangedEventArgs e) => 
            {
                CreateButtonClickable();
            };
        }

        private void MotiveCreateAlarm_CheckedChange(object sender, RadioGroup.CheckedChangeEventArgs e)
        {
            // Other.Checked already reflects the new tick when this runs. Clearing the comment
            // text below raises TextChanged, so the check runs again with the empty text.
            CreateButtonClickable();
            var radioButton = _view.FindViewById<RadioButton>(e.CheckedId);
            string radioButtonText = radioButton.Text;
            // ActionPlan is the fallback when the ticked label matches none of the view model
            // texts.
            TraceReasonType res = TraceReasonType.ActionPlan;

            if (radioButtonText.Equals(CarrierProfileViewModel.AccordingToHandlingPlan))
            {
                res = TraceReasonType.ActionPlan;
                MotiveSearchComment.Text = string.Empty;
                JournalTitle.Visibility = ViewStates.Gone;
            }
            else if (radioButtonText.Equals(CarrierProfileViewModel.HealthRisk))
            {
                res = TraceReasonType.LifaAndHealthRisk;
                MotiveSearchComment.Text = string.Empty;
                JournalTitle.Visibility = ViewStates.Visible;
            }
            else if (radioButtonText.Equals(CarrierProfileViewModel.Other))
            {
                res = TraceReasonType.Other;
                JournalTitle.Visibility = ViewStates.Visible;
            }
            // Choosing other clears any earlier comment and shows the comment field. The other
            // reasons hide the field, and their branches cleared the text above, so they send an
            // empty comment.
            _traceReasonType = res;
            if (_traceReasonType == TraceReasonType.Other)
            {
                MotiveSearchComment.Text = string.Empty;
                MotiveComment.Visibility = ViewStates.Visible;
            }
            else
            {
                MotiveComment.Visibility = ViewStates.Gone;
            }
        }

        private void CreateButtonClickable()
        {
            if (Other.Checked)
            {
                // Other needs a comment of at least five characters. Example: "abcd" (4) leaves
                // create grey and not clickable, while "abcde" (5) makes it clickable with the
                // base colour.
                if (!string.IsNullOrEmpty(MotiveSearchComment.Text) && MotiveSearchComment.Text.Length >= 5)
                {
                    CreateAlarm.Clickable = true;
                    CreateAlarm.SetBackgroundColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.colorbase_500)));
                    CreateAlarm.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.default_text_color_white)));
                }
                else
                {
                    CreateAlarm.Clickable = false;
                    CreateAlarm.SetBackgroundColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.background_color)));
                    CreateAlarm.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.default_text_color_disabled)));
                }
            }
            else
            {
                // Any other reason, or none ticked yet, makes create clickable.
                CreateAlarm.Clickable = true;
                CreateAlarm.SetBackgroundColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.colorbase_500)));
                CreateAlarm.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.default_text_color_white)));
            }
        }

        private void SetupBindings()
        {
            // Labels come from the view model. MotiveCreateAlarm_CheckedChange compares the radio
            // texts with these same strings to pick the reason.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.AlarmReasonTitle, () => Title.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.AlarmMotiveDescription, () => Description.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.AccordingToHandlingPlan, () => AccordingToHandlingplan.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.HealthRisk, () => Healthrisk.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.Other, () => Other.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CreateAlarmText, () => CreateAlarm.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.Abort, () => Abort.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.Comment, () => MotiveComment.Hint, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.JournalTitle, () => JournalTitle.Text, BindingMode.TwoWay));

        }

        private async void CreateAlarm_Click(object sender, EventArgs e)
        {
            // Nothing is sent until a reason is ticked; the dialog is closed by
            // AlarmCreatedMessage, not here.
            if (AccordingToHandlingplan.Checked || Healthrisk.Checked || Other.Checked)
            {
                await CarrierProfileViewModel.CreateAlarm(_traceReasonType, MotiveSearchComment.Text);
            }
        }

        private void Abort_Click(object sender, EventArgs e)
        {
            this.DismissAllowingStateLoss();
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            // The no-title feature must be requested before base.OnActivityCreated sets the
            // dialog's content view.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            base.OnActivityCreated(savedInstanceState);
            Dialog.Window.Attributes.WindowAnimations = RendaVan.Droid.Resource.Style.animationForConsentInformation;

        }
    }
}
