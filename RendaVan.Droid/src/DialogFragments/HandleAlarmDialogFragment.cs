/*
 * Modal dialog for handling an alarm, with two yes/no radio groups that ask about pick-up and
 * about an exception. A yes on the exception question requires a comment of at least five
 * characters before the handle button accepts clicks. Every radio change and every edit of the
 * comment recomputes the button's clickability and colours. Pressing the button passes both
 * answers and the comment to CarrierProfileViewModel.SendAlarmHandled. An AlarmHandledMessage from
 * the default Messenger or the Cancel button closes the dialog, and OnDestroy detaches the
 * bindings and unregisters from the messenger.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using GalaSoft.MvvmLight.Messaging;
using RendaVan.Common.Messages;
using RendaVan.Service.ViewModels;
using System;
using System.Collections.Generic;

namespace RendaVan.Droid.DialogFragments
{
    public class HandleAlarmDialogFragment : DialogFragment
    {
        private View _view;
        private List<Binding> _bindings;

        public CarrierProfileViewModel CarrierProfileViewModel;

        private TextView Title;
        private TextView PickUpText;
        private TextView ExceptionText;
        private RadioGroup PickUpGroup;
        private RadioGroup ExceptionGroup;
        private RadioButton PickUpYes;
        private RadioButton PickUpNo;
        private RadioButton ExceptionYes;
        private RadioButton ExceptionNo;
        private TextInputLayout ExceptionCommentLayout;
        private EditText ExceptionComment;
        private Button HandleButton;
        private Button CancelButton;

        public HandleAlarmDialogFragment(CarrierProfileViewModel carrierProfileViewModel)
        {
            CarrierProfileViewModel = carrierProfileViewModel;

            // Registered at construction, so a handled confirmation closes the dialog whenever it
            // arrives; DismissAllowingStateLoss tolerates it arriving after state was saved.
            Messenger.Default.Register<AlarmHandledMessage>(this, a => {
                this.DismissAllowingStateLoss();
            });
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            _view = inflater.Inflate(Resource.Layout.fragment_handle_alarm_dialog, container, false);
            SetupView();

            _bindings = new List<Binding>();

            // Event wiring and bindings both depend on the widget fields that SetupView has just
            // filled.
            SetupEvents();
            SetupBindings();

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
            Title = _view.FindViewById<TextView>(Resource.Id.fragment_handle_alarm_dialog__textview__title);
            PickUpText = _view.FindViewById<TextView>(Resource.Id.fragment_handle_alarm_dialog__textview__pick_up_title);
            ExceptionText = _view.FindViewById<TextView>(Resource.Id.fragment_handle_alarm_dialog__textview__exception_title);
            PickUpGroup = _view.FindViewById<RadioGroup>(Resource.Id.fragment_handle_alarm_dialog__radiogroup__pick_up);
            ExceptionGroup = _view.FindViewById<RadioGroup>(Resource.Id.fragment_handle_alarm_dialog__radiogroup__exception);
            PickUpYes = _view.FindViewById<RadioButton>(Resource.Id.fragment_handle_alarm_dialog__radiobutton__pick_up_yes);
            PickUpNo = _view.FindViewById<RadioButton>(Resource.Id.fragment_handle_alarm_dialog__radiobutton__pick_up_no);
            ExceptionYes = _view.FindViewById<RadioButton>(Resource.Id.fragment_handle_alarm_dialog__radiobutton__exception_yes);
            ExceptionNo = _view.FindViewById<RadioButton>(Resource.Id.fragment_handle_alarm_dialog__radiobutton__exception_no);
            ExceptionCommentLayout = _view.FindViewById<TextInputLayout>(Resource.Id.fragment_handle_alarm_dialog__edittext__exception_comment_layout);
            ExceptionComment = _view.FindViewById<EditText>(Resource.Id.fragment_handle_alarm_dialog__edittext__exception_comment);
            HandleButton = _view.FindViewById<Button>(Resource.Id.fragment_handle_alarm_dialog__button__handle);
            CancelButton = _view.FindViewById<Button>(Resource.Id.fragment_common__button__cancel);
        }

        private void SetupEvents()
        {
            // One handler serves both groups, so changing either answer runs the same recompute.
            PickUpGroup.CheckedChange += CheckedChange;
            ExceptionGroup.CheckedChange += CheckedChange;
            HandleButton.Click += HandleButton_Click;
            CancelButton.Click += CancelButton_Click;
            ExceptionComment.TextChanged += (sender, e) => { HandleButtonClickable(); };
        }

        private void CheckedChange(object sender, RadioGroup.CheckedChangeEventArgs e)
        {
            // This runs with the comment text as it was; clearing the text below raises
            // TextChanged, which recomputes again, so the final state matches the empty comment.
            HandleButtonClickable();

            // The comment is cleared on every radio change in either group. For example, exception
            // yes with "broken lock" typed, then pick-up switched to no, leaves an empty comment
            // and a disabled button.
            if (ExceptionYes.Checked)
            {
                ExceptionCommentLayout.Visibility = ViewStates.Visible;
                ExceptionComment.Text = string.Empty;
            }
            else
            {
                ExceptionCommentLayout.Visibility = ViewStates.Gone;
                ExceptionComment.Text = string.Empty;
            }
        }

        private void HandleButtonClickable()
        {
            // With exception yes, the comment needs at least 5 characters: "late" (4) keeps the
            // button disabled and "delay" (5) enables it; with exception no, or nothing selected,
            // the button is always enabled.
            if (ExceptionYes.Checked)
            {
                if (!string.IsNullOrEmpty(ExceptionComment.Text) && ExceptionComment.Text.Length >= 5)
                {
                    HandleButton.Clickable = true;
                    HandleButton.SetBackgroundColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.carmine)));
                    HandleButton.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.white)));
                }
                else
                {
                    // Setting Clickable to false only blocks clicks and Enabled is left unchanged,
                    // so the grey colours are the only visual cue.
                    HandleButton.Clickable = false;
                    HandleButton.SetBackgroundColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.gainsboro)));
                    HandleButton.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.dimgray)));
                }
            }
            else
            {
                HandleButton.Clickable = true;
                HandleButton.SetBackgroundColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.carmine)));
                HandleButton.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.white)));
            }
        }

        private void SetupBindings()
        {
            // HandleAlarmTitle feeds both the dialog title and the handle button text, and both
            // groups share CommonYes and CommonNo.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.HandleAlarmTitle, () => Title.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CommonYes, () => PickUpYes.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CommonNo, () => PickUpNo.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CommonYes, () => ExceptionYes.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CommonNo, () => ExceptionNo.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.HandleAlarmTitle, () => HandleButton.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.Abort, () => CancelButton.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.MotivationText, () => ExceptionCommentLayout.Hint, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.PickUpText, () => PickUpText.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ExceptionText, () => ExceptionText.Text, BindingMode.TwoWay));
        }

        private async void HandleButton_Click(object sender, EventArgs e)
        {
            // A group left unanswered reads as false, the same as answering no.
            var pickUp = PickUpYes.Checked;
            var exception = ExceptionYes.Checked;

            // The dialog stays open while this awaits and is closed by AlarmHandledMessage;
            // exceptions from this async void handler are not caught here.
            await CarrierProfileViewModel.SendAlarmHandled(pickUp, exception, ExceptionComment.Text);
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            DismissAllowingStateLoss();
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            // Must come before base.OnActivityCreated, which sets the dialog's content view;
            // requesting a window feature after that throws.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            base.OnActivityCreated(savedInstanceState);
            // Set after base so the window already has its content; applies the DialogAnimation
            // style to the dialog's show and hide transitions.
            Dialog.Window.Attributes.WindowAnimations = Resource.Style.DialogAnimation;
        }
    }
}
