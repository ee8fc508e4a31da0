/*
 * Runs a bottom-sheet overlay on the carrier profile map for starting, running and ending a
 * carrier trace. OnCreateView looks up the widgets, creates a hidden bottom sheet, builds the tab
 * pager, binds view-model properties to this fragment, its widgets and HomeActivity, hooks up
 * click handlers and registers messenger handlers. Clicks either open dialog fragments (consent,
 * motive, alarm, trace settings) or await the view model's trace operations. The view model's
 * IsTraceActive flows back through a binding into TraceIsActive, which swaps the start and end
 * button groups. Several places repeat one visibility rule for the start-tracking and consent
 * buttons: they are hidden when there are no devices or a trace is active, and shown while the
 * sheet is hidden.
 */
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using RendaVan.Common.Messages;
using RendaVan.Droid.Activities;
using LanroNor.Common.Enumerators;
using RendaVan.Service.ViewModels;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Helpers;
using RendaVan.Droid.Adapters.FragmentPagers;
using RendaVan.Droid.DialogFragments;
using Android.Support.V4.App;
using System;
using RendaVan.Common;
using GalaSoft.MvvmLight.Messaging;

namespace RendaVan.Droid.Fragments
{
    public class CarrierProfileSearchOverlayFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Backing value for ButtonClickableLoading; true means a modal load is running and the
        /// trace buttons are disabled.
        /// </summary>
        private bool _buttonClickable;
        private Android.Support.V4.App.FragmentPagerAdapter _adapter;
        private Android.Support.Design.Widget.TabLayout _tabs;
        private Android.Support.V4.View.ViewPager _viewPager;
        private View _view;
        /// <summary>
        /// Created in OnCreateView from BottomSheet. ToggleStartTrace, ResetToNormal and
        /// SetTracingActive change its state, hideability and peek height.
        /// </summary>
        private BottomSheetBehavior _bottomSheetBehavior;
        private StartCarrierSearchMotiveDialogFragment _searchMotiveDialog;
        private ConsentDialogFragment _consentDialogFragment;
        private TraceSettingsDialogFragment _traceSettingsDialogFragment;
        /// <summary>
        /// Shared with the tab adapter and every dialog opened here, so all of them read and change
        /// the same trace state.
        /// </summary>
        public CarrierProfileViewModel CarrierProfileViewModel;
        public CarrierProfileMapFragment carrierProfileMapFragment;
        private CreateAlarmDialogFragment _createAlarmDialogFragment;
        /// <summary>
        /// Backing value for TraceIsActive, stored only after the matching layout change has been
        /// applied.
        /// </summary>
        private bool _traceIsActive;
        /// <summary>
        /// Kept in sync with CarrierProfileViewModel.ShowCustomerNotations. When true, starting a
        /// trace or creating an alarm goes through a dialog instead of calling the view model
        /// directly.
        /// </summary>
        public bool ShowNotations { get; set; }

        /// <summary>
        /// Null when the host activity is not a HomeActivity. SetupBindings and
        /// SearchSettings_Click use it without a null check.
        /// </summary>
        public HomeActivity HomeActivity => Activity as HomeActivity;

        public CarrierProfileSearchOverlayFragment(CarrierProfileViewModel carrierProfileViewModel, CarrierProfileMapFragment carrierProfileMapFragment)
        {
            CarrierProfileViewModel = carrierProfileViewModel;
            this.carrierProfileMapFragment = carrierProfileMapFragment;
            _bindings = new List<Binding>();
            // Registered here instead of in OnCreateView, so it lasts through view recreation and
            // is dropped only by the full Unregister in OnDestroy.
            Messenger.Default.Register<EditedConsentTypeMessage>(this, (m) => ButtonsToShow(m));
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.carrier_profile_map_search_fragment, container, false);

            // Must run first, because the BottomSheet field used on the next line is only assigned
            // in SetupView.
            SetupView();

            _bottomSheetBehavior = BottomSheetBehavior.From(BottomSheet);
            _bottomSheetBehavior.Hideable = true;
            // The sheet starts hidden. The visibility branch below depends on this when it shows
            // the buttons.
            _bottomSheetBehavior.State = BottomSheetBehavior.StateHidden;
            Android.Support.V4.View.ViewCompat.SetNestedScrollingEnabled(Nsv, false);

            // Runs after the bottom-sheet behavior exists, because it can reach ToggleStartTrace,
            // which reads and sets the sheet state.
            InitiateViewElements();

            SetupBindings();

            SetupEvents();

            AddmessageHandlers();

            // A null Devices list makes this comparison false, so the buttons are not hidden on
            // that account. The else branch shows them only while the sheet is still hidden; when
            // a trace was active, InitiateViewElements has already asked for the expanded state.
            if (CarrierProfileViewModel.Devices?.Count == 0)
            {
                StartTracking.Visibility = ViewStates.Gone;
                ConsentButton.Visibility = ViewStates.Gone;
            } else if (_bottomSheetBehavior.State.Equals(BottomSheetBehavior.StateHidden))
            {
                StartTracking.Visibility = ViewStates.Visible;
                ConsentButton.Visibility = ViewStates.Visible;                
            }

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

        public override void OnDestroyView()
        {
            // Reset while the bindings are still attached, so the cleared flag can reach
            // HomeActivity.ModalLoading and re-enable the buttons before the bindings are
            // detached.
            CarrierProfileViewModel.ModalIsLoading = false;
            foreach (var binding in _bindings)
                binding.Detach();
            _bindings.Clear();
            // Only the trace messages registered in AddmessageHandlers are removed here. The
            // consent message from the constructor stays registered until OnDestroy.
            Messenger.Default.Unregister<TraceMessage>(this);
            Messenger.Default.Unregister<EndTraceMessage>(this);
            base.OnDestroyView();
        }

        /// <summary>
        /// Refreshes the overlay after the trace state changes. If no view has been created yet, a
        /// new instance with the same view model and map fragment replaces this one in the
        /// container. Otherwise the existing view is updated in place.
        /// </summary>
        public void UpdateSearchOverlayFragment()
        {
            if (_view == null)
            {
                var overlayFragmentTransaction = FragmentManager.BeginTransaction();
                var fragment = new CarrierProfileSearchOverlayFragment(CarrierProfileViewModel, carrierProfileMapFragment);
                overlayFragmentTransaction.Replace(Resource.Id.carrierMapSearchContainer, fragment);
                // CommitAllowingStateLoss lets the replacement go through even after the activity
                // has saved its state.
                overlayFragmentTransaction.CommitAllowingStateLoss();
            }
            else
            {
                UpdateInitiateViewElements();

                // Same rule as in OnResume: no devices or an active trace hides both floating
                // buttons. Otherwise they are shown only while the sheet is hidden.
                if (CarrierProfileViewModel.Devices?.Count == 0 || CarrierProfileViewModel.IsTraceActive)
                {
                    StartTracking.Visibility = ViewStates.Gone;
                    ConsentButton.Visibility = ViewStates.Gone;
                }
                else if (_bottomSheetBehavior.State.Equals(BottomSheetBehavior.StateHidden))
                {
                    StartTracking.Visibility = ViewStates.Visible;
                    ConsentButton.Visibility = ViewStates.Visible;
                }
            }

            // Runs on both paths and appends a new set of bindings each time. OnDestroyView
            // detaches and clears whatever has built up.
            SetupBindings();
        }

        /// <summary>
        /// The public widget fields below are assigned in SetupView and stay null until
        /// OnCreateView has run.
        /// </summary>
        public NestedScrollView Nsv;
        public Android.Support.Design.Widget.TabLayout Tabs;
        public ImageView ShowTabs;
        public ImageView HideTabs;
        public ImageView ForceLocate;
        public LinearLayout BottomSheet;
        public TextView SearchTitle;
        public FloatingActionButton StartTracking;
        public FloatingActionButton ConsentButton;
        public LinearLayout StartTraceButtonsWrapper;
        public LinearLayout EndTraceButtonsWrapper;
        public RelativeLayout ActiveTraceHeader;
        public Button Abort;
        public Button StartTrace;
        public Button EndTrace;
        public Button CreateAlarm;
        public Android.Support.V7.Widget.CardView TabCardView;
        public ImageView SearchSettings;
        /// <summary>
        /// Every binding made by SetupBindings is kept here so it can be detached when the view or
        /// fragment is destroyed.
        /// </summary>
        private List<Binding> _bindings;

        private void SetupView()
        {
            Nsv = _view.FindViewById<NestedScrollView>(Resource.Id.searchNsv);
            // Takes the TabLayout from the current view.
            // InitiateViewElements then overwrites _tabs with the current view's instance.
            Tabs = _tabs = _view.FindViewById<Android.Support.Design.Widget.TabLayout>(Resource.Id.profileTabs);
            ShowTabs = _view.FindViewById<ImageView>(Resource.Id.showTabs);
            HideTabs = _view.FindViewById<ImageView>(Resource.Id.hideTab);
            ForceLocate = _view.FindViewById<ImageView>(Resource.Id.forceLocate);
            BottomSheet = _view.FindViewById<LinearLayout>(Resource.Id.bottom_sheet);
            SearchTitle = _view.FindViewById<TextView>(Resource.Id.searchTitle);
            StartTracking = _view.FindViewById<FloatingActionButton>(Resource.Id.startTracking);
            ConsentButton = _view.FindViewById<FloatingActionButton>(Resource.Id.fab);
            StartTraceButtonsWrapper = _view.FindViewById<LinearLayout>(Resource.Id.start_trace_buttons_wrapper);
            EndTraceButtonsWrapper = _view.FindViewById<LinearLayout>(Resource.Id.end_trace_buttons_wrapper);
            ActiveTraceHeader = _view.FindViewById<RelativeLayout>(Resource.Id.connected_button_header);
            Abort = _view.FindViewById<Button>(Resource.Id.abortButton);
            StartTrace = _view.FindViewById<Button>(Resource.Id.searchButton);
            EndTrace = _view.FindViewById<Button>(Resource.Id.closeSearchButton);
            CreateAlarm = _view.FindViewById<Button>(Resource.Id.createAlarmButton);
            TabCardView = _view.FindViewById<Android.Support.V7.Widget.CardView>(Resource.Id.searchTabCardViewWrapper);
            SearchSettings = _view.FindViewById<ImageView>(Resource.Id.searchSettings);
        }

        public override void OnResume()
        {
            base.OnResume();
            // Returns early so a hidden or expanded sheet state can't bring the buttons back while
            // there are no devices or a trace is running.
            if (CarrierProfileViewModel.Devices?.Count == 0 || CarrierProfileViewModel.IsTraceActive)
            {
                StartTracking.Visibility = ViewStates.Gone;
                ConsentButton.Visibility = ViewStates.Gone;

                return;
            }

            var isClosed = _bottomSheetBehavior.State.Equals(BottomSheetBehavior.StateHidden);

            if (isClosed)
            {
                StartTracking.Visibility = ViewStates.Visible;
                ConsentButton.Visibility = ViewStates.Visible;
            }    

        }        
        

        private void ButtonsToShow(EditedConsentTypeMessage message)
        {
            // Only a consent of type CarrierLocate changes the current device. Any other consent
            // type is ignored.
            if (message.Consent == ConsentType.CarrierLocate)
                CarrierProfileViewModel.CurrentDevice = message.Device;
        }

        /// <summary>
        /// Set through the two-way binding with CarrierProfileViewModel.IsTraceActive. True
        /// switches to the end-trace buttons with a minimized tab area; false restores the
        /// start-trace buttons.
        /// </summary>
        public bool TraceIsActive
        {
            get => _traceIsActive;
            set
            {
                if (value)
                    SetTracingActive();
                else
                    SetTracingInactive();

                _traceIsActive = value;
            }
        }

        public bool ButtonClickableLoading
        {
            get => _buttonClickable;
            set
            {
                // The buttons are enabled with the inverse of the loading flag. For example,
                // ModalIsLoading true sets this to true, which disables Abort, StartTrace,
                // EndTrace and CreateAlarm.
                SetButtonState(!value);
                _buttonClickable = value;
            }
        } 

        public void SetTracingInactive()
        {
            StartTraceButtonsWrapper.Visibility = ViewStates.Visible;
            EndTraceButtonsWrapper.Visibility = ViewStates.Gone;
        }

        private void InitiateViewElements()
        {
            _viewPager = _view.FindViewById<Android.Support.V4.View.ViewPager>(Resource.Id.profileTabContainer);
            _tabs = _view.FindViewById<Android.Support.Design.Widget.TabLayout>(Resource.Id.profileTabs);

            // The adapter is given ChildFragmentManager, so the tab pages are child fragments of
            // this overlay and go away with it.
            _adapter = new CarrierOverlayTabAdapter(ChildFragmentManager, CarrierProfileViewModel);
            
            _viewPager.Adapter = _adapter;
            _viewPager.SetCurrentItem(0, true);

            // Links the tab strip to the pager, so its tabs come from the adapter's pages and
            // selecting a tab changes the page.
            _tabs.SetupWithViewPager(_viewPager);
            UpdateInitiateViewElements();
        }

        private void UpdateInitiateViewElements()
        {
            // With a trace already active, the sheet is opened as in a start-tracking click and
            // the tab area is then collapsed, which leaves the active-trace header and end-trace
            // buttons showing.
            if (CarrierProfileViewModel.IsTraceActive)
            {
                ToggleStartTrace(null, null);
                MinimizeTab();
            }

            ShowHideForceLocateButton();
        }

        /// <summary>
        /// Used both as the StartTracking click handler and directly with null arguments. The
        /// header follows the view model's IsTraceActive, while the open-or-close choice uses this
        /// fragment's TraceIsActive.
        /// </summary>
        private void ToggleStartTrace(object sender, EventArgs e)
        {
            ActiveTraceHeader.Visibility = CarrierProfileViewModel.IsTraceActive ? ViewStates.Visible : ViewStates.Gone;

            var isClosed = _bottomSheetBehavior.State.Equals(BottomSheetBehavior.StateHidden);

            // An open sheet with no active trace is closed. In every other case (sheet hidden, or
            // a trace active) the sheet is expanded and locked open.
            if (!isClosed && !TraceIsActive)
            {
                _bottomSheetBehavior.Hideable = true;
                _bottomSheetBehavior.State = BottomSheetBehavior.StateHidden;
            }
            else
            {
                // The peek height is the tab strip's measured value plus 46. For example, a
                // measured value of 120 gives a peek height of 166.
                _bottomSheetBehavior.PeekHeight = Tabs.MeasuredHeightAndState + 46;
                // Making the sheet not hideable stops a swipe from dismissing it. Abort and
                // EndTraceMessage make it hideable again through ResetToNormal.
                _bottomSheetBehavior.Hideable = false;
                Tabs.Visibility = ViewStates.Visible;
                _viewPager.Visibility = ViewStates.Visible;
                _bottomSheetBehavior.State = BottomSheetBehavior.StateExpanded;
                StartTracking.Visibility = ViewStates.Gone;
                ConsentButton.Visibility = ViewStates.Gone;
            }

            ShowHideForceLocateButton();
        }

        /// <summary>
        /// Handles Abort clicks and EndTraceMessage. It hides the sheet and restores the tab area.
        /// A null Devices list passes the != 0 check, so the floating buttons are shown in that
        /// case too.
        /// </summary>
        private void ResetToNormal(object sender, EventArgs e) 
        {
            _bottomSheetBehavior.Hideable = true;
            _bottomSheetBehavior.State = BottomSheetBehavior.StateHidden;
            if (CarrierProfileViewModel.Devices?.Count != 0)
            {
                ConsentButton.Visibility = ViewStates.Visible;
                StartTracking.Visibility = ViewStates.Visible;
            }
            ActiveTraceHeader.Visibility = CarrierProfileViewModel.IsTraceActive ? ViewStates.Visible : ViewStates.Gone;
            Tabs.Visibility = ViewStates.Visible;
            _viewPager.Visibility = ViewStates.Visible;
            TabCardView.Visibility = ViewStates.Visible;
        }

        private void OpenTraceSettingsDialog(object sender, EventArgs e)
        {
            var ft = FragmentManager.BeginTransaction();
            
        }

        private async void StartTracking_Click(object sender, EventArgs e)
        {
            // With notations enabled, the motive dialog collects the motive. Otherwise the view
            // model's current Motive and MotiveComment are used as they are.
            if (ShowNotations)
            {
                OpenMotiveDialog();
            }
            else
            {
                await CarrierProfileViewModel.StartCarrierTrace(CarrierProfileViewModel.Motive, CarrierProfileViewModel.MotiveComment);
            }
        }

        private void OpenMotiveDialog()
        {
            var ft = FragmentManager.BeginTransaction();
            _searchMotiveDialog = new StartCarrierSearchMotiveDialogFragment(CarrierProfileViewModel);
            _searchMotiveDialog.Show(ft, "searchmotivedialog");
        }

        private void HideMotiveDialog()
        {
            // The null-conditional call allows this to run when no motive dialog has been opened.
            // It is called from the TraceMessage handler, so the dialog closes once a trace
            // starts.
            _searchMotiveDialog?.DismissAllowingStateLoss();
        }

        private void ToggleTabs(object sender, EventArgs e)
        {
            // Any visibility other than Gone counts as expanded, so Invisible tabs are minimized
            // too.
            if (Tabs.Visibility != ViewStates.Gone)
            {
                MinimizeTab();
            }
            else
            {
                MaximizeTab();
            }
        }

        private void SetTracingActive()
        {
            StartTraceButtonsWrapper.Visibility = ViewStates.Gone;
            EndTraceButtonsWrapper.Visibility = ViewStates.Visible;
            ActiveTraceHeader.Visibility = ViewStates.Visible;
            // A fixed peek height of 128, which replaces the tab-based height set by
            // ToggleStartTrace.
            _bottomSheetBehavior.PeekHeight = 128;
            MinimizeTab();
        }

        private void MinimizeTab()
        {
            // The show and hide arrows swap visibility, so only the one that reverses the current
            // state can be clicked.
            ShowTabs.Visibility = ViewStates.Visible;
            HideTabs.Visibility = ViewStates.Gone;
            Tabs.Visibility = ViewStates.Gone;
            _viewPager.Visibility = ViewStates.Gone;
            TabCardView.Visibility = ViewStates.Gone;
        }

        private void MaximizeTab()
        {
            ShowTabs.Visibility = ViewStates.Gone;
            HideTabs.Visibility = ViewStates.Visible;
            Tabs.Visibility = ViewStates.Visible;
            _viewPager.Visibility = ViewStates.Visible;
            TabCardView.Visibility = ViewStates.Visible;
        }

        private void SetButtonState(bool val)
        {
            Abort.Enabled = val;
            StartTrace.Enabled = val;
            EndTrace.Enabled = val;
            CreateAlarm.Enabled = val;
        }

        private void SetupBindings()
        {
            // ModalIsLoading drives two targets: this fragment's button enabling and
            // HomeActivity's loading indicator.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ModalIsLoading,
                                          () => ButtonClickableLoading, BindingMode.TwoWay));

            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ModalIsLoading,
                                          () => HomeActivity.ModalLoading, BindingMode.TwoWay));

            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ModalLoadingMessage,
                                          () => HomeActivity.ModalLoadingText, BindingMode.TwoWay));

            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.GeneralErrorMessage,
                                          () => HomeActivity.GeneralErrorMessage, BindingMode.TwoWay));

            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.GeneralErrorTitle,
                                          () => HomeActivity.GeneralErrorTitle, BindingMode.TwoWay));

            // This binding is what calls the TraceIsActive setter, and so SetTracingActive or
            // SetTracingInactive, whenever the view model's trace flag changes.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.IsTraceActive,
                                          () => TraceIsActive, BindingMode.TwoWay));

            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.StartTracking,
                                      () => StartTrace.Text, BindingMode.TwoWay));

            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.Abort,
                                          () => Abort.Text, BindingMode.TwoWay));

            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CreateAlarmText,
                                          () => CreateAlarm.Text, BindingMode.TwoWay));

            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.AbortTrace,
                              () => EndTrace.Text, BindingMode.TwoWay));            

            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ActiveTraceTitle,
                                          () => SearchTitle.Text, BindingMode.TwoWay));

            // Error, loading and authorization state is passed up to HomeActivity, so the activity
            // shows it, not this overlay.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.Unauthorized,
                                          () => HomeActivity.Unauthorized, BindingMode.TwoWay));

            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ShowCustomerNotations,
                                          () => ShowNotations, BindingMode.TwoWay));
        }

        private void SetupEvents()
        {
            ShowTabs.Click += ToggleTabs;
            HideTabs.Click += ToggleTabs;
            ConsentButton.Click += ConsentButton_Click;
            EndTrace.Click += EndTrace_Click;
            SearchSettings.Click += SearchSettings_Click;
            CreateAlarm.Click += CreateAlarm_Click;

            // StartTracking (the floating button) only opens the sheet. StartTrace (the button
            // inside the sheet) actually starts the trace.
            StartTracking.Click += ToggleStartTrace;
            StartTrace.Click += StartTracking_Click;
            Abort.Click += ResetToNormal;
            ForceLocate.Click += ForceLocate_Click;
        }

        private async void EndTrace_Click(object sender, EventArgs e)
        {
            // The overlay is refreshed only after the view model has finished ending the trace, so
            // the refresh reads the updated IsTraceActive and device state.
            await CarrierProfileViewModel.EndCarrierTrace();
            UpdateSearchOverlayFragment();
        }

        private void ConsentButton_Click(object sender, EventArgs e)
        {
            // Cleared before the dialog opens. Through the binding this also clears
            // HomeActivity.GeneralErrorMessage, so an older error does not carry into the consent
            // flow.
            CarrierProfileViewModel.GeneralErrorMessage = "";
            var ft = FragmentManager.BeginTransaction();
            _consentDialogFragment = new ConsentDialogFragment(CarrierProfileViewModel);
            _consentDialogFragment.Show(ft, "consentdialog");
        }

        private async void CreateAlarm_Click(object sender, EventArgs e)
        {
            if (ShowNotations)
            {
                OpenCreateAlarmDialog();
            }
            else
            {
                // Without notations the alarm is created with the default TraceReasonType and an
                // empty comment.
                await CarrierProfileViewModel.CreateAlarm(default(TraceReasonType), string.Empty);
            }
        }

        private void OpenCreateAlarmDialog()
        {
            var ft = FragmentManager.BeginTransaction();
            _createAlarmDialogFragment = new CreateAlarmDialogFragment(CarrierProfileViewModel);
            _createAlarmDialogFragment.Show(ft, "createalarmdialog");
        }

        private async void ForceLocate_Click(object sender, EventArgs e)
        {
            await CarrierProfileViewModel.SendForceLocate();
        }

        private void _profileToolbar_Click(object sender, EventArgs e)
        {
            if (_viewPager != null)
            {
                if (_viewPager.CurrentItem.Equals(0))
                {
                    _viewPager.SetCurrentItem(0, true);
                }
                else
                {
                    _viewPager.SetCurrentItem(1, true);
                }
            }
        }

        private void SearchSettings_Click(object sender, EventArgs e)
        {
            var ft = FragmentManager.BeginTransaction();
            // The settings dialog gets the map fragment and the host activity as well as the view
            // model.
            _traceSettingsDialogFragment = new TraceSettingsDialogFragment(CarrierProfileViewModel, carrierProfileMapFragment, HomeActivity);
            _traceSettingsDialogFragment.Show(ft, "tracesettings");
        }

        private void AddmessageHandlers()
        {
            // Registered on every OnCreateView and removed in OnDestroyView, so only one
            // registration exists per created view.
            Messenger.Default.Register<TraceMessage>(this, (t) =>
            {
                HideMotiveDialog();
                ShowHideForceLocateButton();
            });

            Messenger.Default.Register<EndTraceMessage>(this, (t) => ResetToNormal(null, null));
        }

        private void ShowHideForceLocateButton()
        {
            // ShowForceLocateButton is read each time this runs. UpdateInitiateViewElements,
            // ToggleStartTrace and the TraceMessage handler call it to refresh the button.
            ForceLocate.Visibility = CarrierProfileViewModel.ShowForceLocateButton ? 
                                               ViewStates.Visible : 
                                               ViewStates.Gone;
        }
    }
}
