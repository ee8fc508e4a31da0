/*
 * Shows a modal dialog in which the user picks a reason for starting a carrier search and, for the
 * free-text reason, writes a comment. OnCreateView inflates the layout, looks up the views, wires
 * click and text handlers and binds labels and the comment to the shared CarrierProfileViewModel.
 * Choosing a radio button sets the view model's Motive and shows or hides the comment field. That
 * choice and each comment edit re-run the check that decides whether the start button reacts to
 * taps. Starting passes the motive and comment to the view model and logs the user out if it
 * reports an unhandled exception.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using RendaVan.Droid.Activities;
using RendaVan.Service.ViewModels;
using LanroNor.Common.Enumerators;
using Android.Support.Design.Widget;
using Android.Content;
using Android.Graphics;
using GalaSoft.MvvmLight.Helpers;
using Android.Support.V4.Content;
using Android.Text;
using RendaVan.Common.Constants;

namespace RendaVan.Droid.DialogFragments
{
    public class StartCarrierSearchMotiveDialogFragment : DialogFragment
    {
        private View _view;
        private List<Binding> _bindings;

        /// <summary>
        /// Null if the hosting activity is not a HomeActivity, because it is obtained with an
        /// as-cast.
        /// </summary>
        private HomeActivity HomeActivity;

        private CarrierProfileViewModel CarrierProfileViewModel;
        private RadioGroup MotiveRadioGroup;
        /// <summary>
        /// The currently selected reason; StartSearchButtonClickable reads its text to decide
        /// whether a comment is required.
        /// </summary>
        private RadioButton CheckedRadioButton;
        private EditText MotiveComment;
        private TextInputLayout CommentTextInputLayout;
        private Button StartSearch;
        private Button AbortSearch;
        private TextView Title;
        private TextView Description;
        private TextView HealthRisk;
        private TextView AccordingToHandlingPlan;
        private TextView Other;

        /// <summary>
        /// The view model is kept by reference, so the Motive set by this dialog is seen by every
        /// holder of the same instance.
        /// </summary>
        public StartCarrierSearchMotiveDialogFragment(CarrierProfileViewModel carrierProfileViewModel)
        {
            CarrierProfileViewModel = carrierProfileViewModel;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            HomeActivity = Activity as HomeActivity;
            // Inflated without attaching to the container; the returned view becomes the dialog's
            // content.
            _view = inflater.Inflate(Resource.Layout.carrier_search_reason_layout, container, false);
            // Views must be looked up before SetupBindings, which subscribes to them and binds
            // their properties.
            SetupView();
            _bindings = new List<Binding>();
            SetupBindings();
            // Only taps outside the dialog are blocked here; it closes through the abort button.
            Dialog.SetCanceledOnTouchOutside(false);
            MotiveRadioGroup.CheckedChange += MotiveRadioGroup_CheckedChange;

            return _view;
        }

        private void SetupView()
        {
            MotiveRadioGroup = _view.FindViewById<RadioGroup>(Resource.Id.trace_reasons_radio_group);
            // Reads the group's checked button at inflation time, so the layout decides whether a
            // reason starts preselected.
            CheckedRadioButton = _view.FindViewById<RadioButton>(_view.FindViewById<RadioGroup>(Resource.Id.trace_reasons_radio_group).CheckedRadioButtonId);
            MotiveComment = _view.FindViewById<EditText>(Resource.Id.other_comment_textview);
            CommentTextInputLayout = _view.FindViewById<TextInputLayout>(Resource.Id.comment_textview_layout);
            StartSearch = _view.FindViewById<Button>(Resource.Id.start_search_button);
            AbortSearch = _view.FindViewById<Button>(Resource.Id.abort_button);
            Title = _view.FindViewById<TextView>(Resource.Id.title_textview);
            Description = _view.FindViewById<TextView>(Resource.Id.description_textview);
            HealthRisk = _view.FindViewById<TextView>(Resource.Id.health_risk_textview);
            AccordingToHandlingPlan = _view.FindViewById<TextView>(Resource.Id.handlingplan_textview);
            Other = _view.FindViewById<TextView>(Resource.Id.other_textview);
        }

        private void MotiveRadioGroup_CheckedChange(object sender, RadioGroup.CheckedChangeEventArgs e)
        {
            // The reason is matched on the button's displayed text against the view model's label
            // strings, so the button texts must equal those labels. If no label matches, type
            // keeps the default value produced by new TraceReasonType(). Example: tapping a button
            // whose text equals CarrierProfileViewModel.HealthRisk gives LifaAndHealthRisk,
            // empties the comment and hides the comment field.
            var radio_button = _view.FindViewById<RadioButton>(e.CheckedId);
            CheckedRadioButton = radio_button;
            string text = ((TextView)radio_button).Text;
            TraceReasonType type = new TraceReasonType();
            if (text.Equals(CarrierProfileViewModel.AccordingToHandlingPlan))
            {
                type = TraceReasonType.ActionPlan;
                // Emptied so that a comment typed for another reason does not remain in the field.
                MotiveComment.Text = string.Empty;
            }
            else if (text.Equals(CarrierProfileViewModel.HealthRisk))
            {
                type = TraceReasonType.LifaAndHealthRisk;
                MotiveComment.Text = string.Empty;
            }
            else if (text.Equals(CarrierProfileViewModel.Other))
            {
                type = TraceReasonType.Other;
            }
            CarrierProfileViewModel.Motive = type;
            if(CarrierProfileViewModel.Motive == TraceReasonType.Other)
            {
                // The field is also emptied when Other is chosen, so this reason always starts
                // with a blank comment.
                MotiveComment.Text = string.Empty;
                CommentTextInputLayout.Visibility = ViewStates.Visible;
            }
            else
            {
                CommentTextInputLayout.Visibility = ViewStates.Gone;
            }
            // Re-evaluated after every selection because the comment requirement applies only to
            // Other.
            StartSearchButtonClickable();
        }

        private void SetupBindings()
        {
            StartSearch.Click += StartSearch_Click;
            AbortSearch.Click += AbortSearch_Click;
            MotiveComment.TextChanged += MotiveComment_TextChanged;
            // The button stays enabled. Whether it reacts is controlled through Clickable and
            // colours in StartSearchButtonClickable.
            StartSearch.Enabled = true;

            // Two-way link between the typed comment and the view model's MotiveComment, which
            // StartSearch_Click passes on.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.MotiveComment, () => MotiveComment.Text, BindingMode.TwoWay));
            // The remaining bindings copy the view model's label texts onto the title,
            // description, reason labels, buttons and comment hint.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.SearchReasonTitle, () => Title.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.Description, () => Description.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.AccordingToHandlingPlan, () => AccordingToHandlingPlan.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.HealthRisk, () => HealthRisk.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.Other, () => Other.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.StartSearch, () => StartSearch.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.Abort, () => AbortSearch.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.Comment, () => CommentTextInputLayout.Hint, BindingMode.TwoWay));
        }

        /// <summary>
        /// Only the Other reason needs a comment. The button becomes tappable once the comment is
        /// non-empty and at least MinNumberOfCharsOtherReason characters long. A comment one
        /// character shorter leaves it untappable with the "selected" colour pair. Any other reason
        /// makes it tappable at once.
        /// </summary>
        private void StartSearchButtonClickable()
        {
            if (CheckedRadioButton.Text.Equals(CarrierProfileViewModel.Other))
            {
                if (!string.IsNullOrEmpty(MotiveComment.Text) && MotiveComment.Text.Length >= ApplicationConstants.CarrierStartSearch.MinNumberOfCharsOtherReason)
                {
                    StartSearch.Clickable = true;
                    StartSearch.SetBackgroundColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.btn_background_unselected)));
                    StartSearch.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.textColor_unselected)));
                }
                else
                {
                    StartSearch.Clickable = false;
                    StartSearch.SetBackgroundColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.btn_background_selected)));
                    StartSearch.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.textColor_selected)));
                }
            }
            else
            {
                StartSearch.Clickable = true;
                StartSearch.SetBackgroundColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.btn_background_unselected)));
                StartSearch.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.textColor_unselected)));
            }
        }

        /// <summary>
        /// Async void because it is an event handler, so the caller cannot await it.
        /// </summary>
        private async void StartSearch_Click(object sender, EventArgs e)
        {
            await CarrierProfileViewModel.StartCarrierTrace(CarrierProfileViewModel.Motive,
                CarrierProfileViewModel.MotiveComment);
            // An unhandled exception is detected when the view model's error text equals its
            // UnhandledException text. The user is then logged out, and the message is cleared so
            // it is not matched again.
            if (CarrierProfileViewModel.GeneralErrorMessage == CarrierProfileViewModel.UnhandledException)
            {
                await HomeActivity.LogoutUser();
                CarrierProfileViewModel.GeneralErrorMessage = string.Empty;
            }
        }

        private void MotiveComment_TextChanged(object sender, TextChangedEventArgs e)
        {
            StartSearchButtonClickable();
        }

        private void AbortSearch_Click(object sender, EventArgs e)
        {
            // DismissAllowingStateLoss closes the dialog even if the activity state has already
            // been saved; Dispose then releases this fragment's managed wrapper.
            DismissAllowingStateLoss();
            Dispose();
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            // RequestFeature has to run before base.OnActivityCreated, where the dialog's content
            // view is set; Android refuses feature requests after that.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            base.OnActivityCreated(savedInstanceState);
            Dialog.Window.Attributes.WindowAnimations = Resource.Style.MyDialogTheme;
        }
    }
}
