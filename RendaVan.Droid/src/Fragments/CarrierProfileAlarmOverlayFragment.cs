/*
 * Drives an alarm bottom-sheet overlay for a carrier profile, where the visible action buttons
 * follow the current alarm's status and latest event. OnCreateView finds the views, sets up the
 * bottom sheet, and attaches MvvmLight bindings and click handlers. It then picks the button set
 * and registers Messenger handlers, and this order matters: InitViewElements and the Any() checks
 * read the user lists that SetupBindings fills from the view model. Clicks either call view-model
 * commands directly or open dialog fragments that share the same view model. Messenger alarm
 * events re-pick the buttons. OnDestroy detaches the bindings and unregisters the handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using GalaSoft.MvvmLight.Messaging;
using LanroNor.Common.DTO;
using LanroNor.Common.Enumerators;
using RendaVan.Common.Messages;
using RendaVan.Droid.Activities;
using RendaVan.Droid.Adapters.FragmentPagers;
using RendaVan.Droid.Common;
using RendaVan.Droid.DialogFragments;
using RendaVan.Service.ViewModels;

namespace RendaVan.Droid.Fragments
{
    /// <summary>
    /// Takes its view model and map fragment through the constructor instead of a Bundle, so the
    /// same instances are handed on to the dialogs it opens.
    /// </summary>
    public class CarrierProfileAlarmOverlayFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Backing value for ButtonClickableLoading; true means the view model is busy and the
        /// action buttons are disabled.
        /// </summary>
        private bool _buttonClickable;
        private List<UserDTO> _myDepartmentUsers;
        private List<UserDTO> _nearbyDepartmentUsers;
        private List<UserDTO> _otherDepartmentUsers;

        private View _view;
        private BottomSheetBehavior _bottomSheetBehavior;
        private FragmentPagerAdapter _adapter;
        private ArrivedAtCarrierDialogFragment _arrivedAtCarrierDialog;
        private HandleAlarmDialogFragment _handleAlarmDialogFragment;
        private ForwardAlarmDialogFragment _forwardAlarmDialogFragment;
        private EndAlarmDialogFragment _endAlarmDialog;
        private TraceSettingsDialogFragment _traceSettingsDialogFragment;
        /// <summary>
        /// Set by ShowHideCallAndLocationButton when it gives the shared button the phone icon.
        /// CallAndLocationCarrier_Click reads it to choose between dialling and force-locating.
        /// </summary>
        private bool _callAndLocationShowsPhone;

        public CarrierProfileViewModel CarrierProfileViewModel;
        public CarrierProfileMapFragment carrierProfileMapFragment;
        /// <summary>
        /// Keeps every binding created in SetupBindings so that OnDestroy can detach them.
        /// </summary>
        private readonly List<Binding> _bindings;

        /// <summary>
        /// Filled from CarrierProfileViewModel.ShowCustomerNotations by a binding. When true, the
        /// handle and end buttons open a dialog instead of sending directly.
        /// </summary>
        public bool ShowNotations { get; set; }
        public List<UserDTO> MyDepartmentUsers
        {
            get => _myDepartmentUsers;
            set => _myDepartmentUsers = value;
        }

        public List<UserDTO> NearbyDepartmentUsers
        {
            get => _nearbyDepartmentUsers;
            set => _nearbyDepartmentUsers = value;
        }

        public List<UserDTO> OtherDepartmentUsers
        {
            get => _otherDepartmentUsers;
            set => _otherDepartmentUsers = value;
        }

        public NestedScrollView Nsv;
        public ImageView ShowTabs;
        public ImageView HideTabs;
        public ImageView AlarmSettings;


        public ImageView callAndLocationCarrier;
        public CardView TabCardView;
        public TabLayout Tabs;
        public global::Android.Support.V4.View.ViewPager ViewPager;
        public LinearLayout BottomSheet;
        public Button HandleAlarm;
        public Button ForwardAlarm;
        public Button AcceptAlarm;
        public Button DenyAlarmBusy;
        public Button ArrivedAtCarrier;
        public Button EndAlarm;
        public TextView CallUnitText;
        public TextView AlarmTitle;
        public LinearLayout ActiveTraceHeader;

        /// <summary>
        /// Bound to CarrierProfileViewModel.ModalIsLoading, and the sense is inverted: a value of
        /// true disables all six action buttons and false enables them. This also re-enables
        /// ForwardAlarm after OnCreateView disabled it.
        /// </summary>
        public bool ButtonClickableLoading
        {
            get => _buttonClickable;
            set
            {
                SetButtonstate(!value);

                _buttonClickable = value;
            }
        }

        /// <summary>
        /// Yields null when the hosting activity is not a HomeActivity or the fragment is not
        /// attached, so the bindings and handlers that use it need an attached HomeActivity.
        /// </summary>
        public HomeActivity HomeActivity => Activity as HomeActivity;

        /// <summary>
        /// Only stores the references and creates the binding list; no view exists until
        /// OnCreateView runs.
        /// </summary>
        public CarrierProfileAlarmOverlayFragment(CarrierProfileViewModel carrierProfileViewModel,
            CarrierProfileMapFragment carrierProfileMapFragment)
        {
            CarrierProfileViewModel = carrierProfileViewModel;
            this.carrierProfileMapFragment = carrierProfileMapFragment;
            _bindings = new List<Binding>();
        }

        /// <summary>
        /// The order is needed: SetupView must fill the view fields before BottomSheet is read, and
        /// SetupBindings must copy the user lists before InitViewElements and the Any() check below
        /// read them.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.AlarmOverlay, container, false);

            SetupView();

            _bottomSheetBehavior = BottomSheetBehavior.From(BottomSheet);
            _bottomSheetBehavior.State = BottomSheetBehavior.StateExpanded;
            // PeekHeight is in pixels; since Hideable is false, the sheet can collapse to this
            // 128-pixel strip but cannot be swiped away.
            _bottomSheetBehavior.PeekHeight = 128;
            _bottomSheetBehavior.Hideable = false;

            SetupBindings();
            SetupEvents();
            InitViewElements();
            // Turns off nested scrolling on the scroll view so that its scroll events are not
            // passed to the bottom sheet behaviour.
            ViewCompat.SetNestedScrollingEnabled(Nsv, false);

            AddmessageHandlers();

            // When no user exists in any of the three department lists, there is nobody to forward
            // to, so the forward button is disabled. For example, with 0, 0 and 0 users the button
            // stays disabled until ButtonClickableLoading re-enables it.
            if (!_myDepartmentUsers.Any() && !_nearbyDepartmentUsers.Any() && !_otherDepartmentUsers.Any())
            {
                ForwardAlarm.Enabled = false;
            }

            return _view;
        }

        /// <summary>
        /// OnDestroy comes after OnDestroyView, so the bindings are still attached when
        /// OnDestroyView resets ModalIsLoading.
        /// </summary>
        public override void OnDestroy()
        {
            foreach (var binding in _bindings)
            {
                binding.Detach();
            }
            // Removes every Messenger registration made for this instance, including those added
            // again by UpdateAlarmOverlayFragment.
            Messenger.Default.Unregister(this);
            base.OnDestroy();
        }

        public override void OnDestroyView()
        {
            // Because the bindings are detached only later in OnDestroy, this false value still
            // flows through them. It turns off HomeActivity.ModalLoading and re-enables the
            // buttons, so the activity does not stay in a loading state after the overlay closes.
            CarrierProfileViewModel.ModalIsLoading = false;

            base.OnDestroyView();
        }

        /// <summary>
        /// Maps alarm messages to button layouts: accepted runs ShowForwardAlarm, handled shows end
        /// and arrived, and arrived-at-carrier leaves only end. The handlers stay registered until
        /// OnDestroy.
        /// </summary>
        private void AddmessageHandlers()
        {
            Messenger.Default.Register<AlarmAcceptedMessage>(this, a =>
            {
                ShowForwardAlarm();
            });

            Messenger.Default.Register<AlarmHandledMessage>(this, a =>
            {
                HandleAlarmAction();
            });

            Messenger.Default.Register<AlarmArrivedAtCarrierMessage>(this, a =>
            {
                HandleArrivedAtCarrierAction();
            });
        }

        /// <summary>
        /// Refreshes the overlay for the current alarm. Before the view exists, it swaps a new
        /// instance into mainFrameLayout instead.
        /// </summary>
        public void UpdateAlarmOverlayFragment()
        {
            // A null _view means OnCreateView has not run for this instance, so there are no
            // buttons to update. A new fragment with the same view model and map fragment is shown
            // instead.
            if (_view == null)
            {
                var fragemtTransaction = FragmentManager.BeginTransaction();
                fragemtTransaction.Replace(Resource.Id.mainFrameLayout, new CarrierProfileAlarmOverlayFragment(CarrierProfileViewModel, carrierProfileMapFragment));
                // CommitAllowingStateLoss lets the replacement go through even after the activity
                // has saved its state, at the cost of the transaction not being kept across a
                // restore.
                fragemtTransaction.CommitAllowingStateLoss();

                return;
            }

            // Clears the activity's loading overlay directly, without going through the view
            // model.
            HomeActivity.ModalLoading = false;

            // The user lists were already filled by the bindings made in OnCreateView, so
            // InitViewElements can run here before SetupBindings.
            InitViewElements();
            SetupBindings();
            AddmessageHandlers();

            if (!_myDepartmentUsers.Any() && !_nearbyDepartmentUsers.Any() && !_otherDepartmentUsers.Any())
            {
                ForwardAlarm.Enabled = false;
            }
        }

        /// <summary>
        /// Every later method uses these fields, so this must run right after inflation; if an id
        /// is missing from the layout, the field stays null.
        /// </summary>
        private void SetupView()
        {
            Nsv = _view.FindViewById<NestedScrollView>(Resource.Id.nsv);
            ShowTabs = _view.FindViewById<ImageView>(Resource.Id.showTabs);
            HideTabs = _view.FindViewById<ImageView>(Resource.Id.hideTabs);
            AlarmSettings = _view.FindViewById<ImageView>(Resource.Id.alarmSettingsCarrier);
            callAndLocationCarrier = _view.FindViewById<ImageView>(Resource.Id.callAndLocationCarrier);
            TabCardView = _view.FindViewById<CardView>(Resource.Id.tabsCard);
            Tabs = _view.FindViewById<TabLayout>(Resource.Id.tabs);
            ViewPager = _view.FindViewById<global::Android.Support.V4.View.ViewPager>(Resource.Id.pager);
            BottomSheet = _view.FindViewById<LinearLayout>(Resource.Id.bottom_sheet_alarm);
            HandleAlarm = _view.FindViewById<Button>(Resource.Id.handle_alarm);
            ForwardAlarm = _view.FindViewById<Button>(Resource.Id.forward_alarm);
            AcceptAlarm = _view.FindViewById<Button>(Resource.Id.accept_alarm);
            DenyAlarmBusy = _view.FindViewById<Button>(Resource.Id.deny_alarm);
            ArrivedAtCarrier = _view.FindViewById<Button>(Resource.Id.arrived_at_carrier);
            EndAlarm = _view.FindViewById<Button>(Resource.Id.end_alarm);
            CallUnitText = _view.FindViewById<TextView>(Resource.Id.call_unit_text);
            AlarmTitle = _view.FindViewById<TextView>(Resource.Id.alarm_status_bottom_sheet_subtitle);
            ActiveTraceHeader = _view.FindViewById<LinearLayout>(Resource.Id.ActiveTraceHeader);
        }

        /// <summary>
        /// Sets the same Enabled value on all six action buttons; callAndLocationCarrier,
        /// AlarmSettings and the tab toggles are not touched.
        /// </summary>
        private void SetButtonstate(bool val)

        {
            HandleAlarm.Enabled = val;
            ForwardAlarm.Enabled = val;
            AcceptAlarm.Enabled = val;
            DenyAlarmBusy.Enabled = val;
            ArrivedAtCarrier.Enabled = val;
            EndAlarm.Enabled = val;
        }

        /// <summary>
        /// Rebuilds the button set and the tab pager each time the fragment comes back to the
        /// foreground, so the overlay shows any status change made while it was paused.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();

            InitViewElements();
        }

        /// <summary>
        /// Shows the choices for a new alarm: accept and decline, or accept only if this alarm id
        /// is already in DeclinedAlarms. For example, after one decline of alarm 42, only the
        /// accept button remains.
        /// </summary>
        private void AlarmCreatedAction()
        {
            ShowHideCallAndLocationButton();

            if (CarrierProfileViewModel.DeclinedAlarms.Contains(CarrierProfileViewModel.CurrentActiveAlarm.Id))
            {
                AcceptAlarm.Visibility = ViewStates.Visible;
                HideTabs.Visibility = ViewStates.Visible;
                DenyAlarmBusy.Visibility = ViewStates.Gone;
                HandleAlarm.Visibility = ViewStates.Gone;
                EndAlarm.Visibility = ViewStates.Gone;
                ArrivedAtCarrier.Visibility = ViewStates.Gone;
                ForwardAlarm.Visibility = ViewStates.Gone;
            }
            else
            {
                AcceptAlarm.Visibility = ViewStates.Visible;
                DenyAlarmBusy.Visibility = ViewStates.Visible;
                HideTabs.Visibility = ViewStates.Visible;
                HandleAlarm.Visibility = ViewStates.Gone;
                EndAlarm.Visibility = ViewStates.Gone;
                ArrivedAtCarrier.Visibility = ViewStates.Gone;
                ForwardAlarm.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// After the carrier has been reached, only the end button is left among the action
        /// buttons.
        /// </summary>
        private void HandleArrivedAtCarrierAction()
        {
            ShowHideCallAndLocationButton();

            EndAlarm.Visibility = ViewStates.Visible;
            AcceptAlarm.Visibility = ViewStates.Gone;
            DenyAlarmBusy.Visibility = ViewStates.Gone;
            HandleAlarm.Visibility = ViewStates.Gone;
            ArrivedAtCarrier.Visibility = ViewStates.Gone;
            ForwardAlarm.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Shows end and arrived-at-carrier, the two steps that follow handling the alarm.
        /// </summary>
        private void HandleAlarmAction()
        {
            ShowHideCallAndLocationButton();

            EndAlarm.Visibility = ViewStates.Visible;
            ArrivedAtCarrier.Visibility = ViewStates.Visible;
            ForwardAlarm.Visibility = ViewStates.Gone;
            AcceptAlarm.Visibility = ViewStates.Gone;
            DenyAlarmBusy.Visibility = ViewStates.Gone;
            HandleAlarm.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Shows handle and forward; ShowForwardAlarm picks this layout only when there is someone
        /// to forward to.
        /// </summary>
        private void AcceptAlarmAction()
        {
            ShowHideCallAndLocationButton();

            HandleAlarm.Visibility = ViewStates.Visible;
            ForwardAlarm.Visibility = ViewStates.Visible;
            AcceptAlarm.Visibility = ViewStates.Gone;
            ArrivedAtCarrier.Visibility = ViewStates.Gone;
            DenyAlarmBusy.Visibility = ViewStates.Gone;
            EndAlarm.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Hides every action button and the call/locate button.
        /// </summary>
        private void HideAllButtons()
        {
            HandleAlarm.Visibility = ViewStates.Gone;
            AcceptAlarm.Visibility = ViewStates.Gone;
            ArrivedAtCarrier.Visibility = ViewStates.Gone;
            DenyAlarmBusy.Visibility = ViewStates.Gone;
            EndAlarm.Visibility = ViewStates.Gone;
            ForwardAlarm.Visibility = ViewStates.Gone;
            callAndLocationCarrier.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Called from OnCreateView, OnResume and UpdateAlarmOverlayFragment, so it must work with
        /// views that are already set up.
        /// </summary>
        private void InitViewElements()
        {
            // The outer switch is on the alarm's stored status, the inner one on the latest event
            // type. A CarrierArrived or Created event takes priority under every status. Only the
            // default branch differs: Accepted and Forwarded pick by whether users are available,
            // Handled shows the handled buttons, and the other statuses show accept/decline. Any
            // status not listed here leaves the button visibility unchanged.
            switch (CarrierProfileViewModel.CurrentActiveAlarm.Status)
            {
                case AlarmStatus.AlarmAccepted:
                case AlarmStatus.AlarmForwarded:
                    {

                        switch (CarrierProfileViewModel.AlarmStatus)
                        {
                            case AlarmEventType.ArrivedAtCarrier:
                                HandleArrivedAtCarrierAction();
                                break;
                            case AlarmEventType.AlarmCreated:
                                AlarmCreatedAction();
                                break;

                            default:
                                ShowForwardAlarm();
                                break;
                        }
                        break;
                    }
                case AlarmStatus.AlarmCreated:
                    {
                        switch (CarrierProfileViewModel.AlarmStatus)
                        {
                            case AlarmEventType.ArrivedAtCarrier:
                                HandleArrivedAtCarrierAction();
                                break;
                            case AlarmEventType.AlarmCreated:
                                AlarmCreatedAction();
                                break;

                            default:
                                AlarmCreatedAction();
                                break;

                        }
                        break;
                    }
                case AlarmStatus.Rescinded:
                    {
                        switch (CarrierProfileViewModel.AlarmStatus)
                        {
                            case AlarmEventType.ArrivedAtCarrier:
                                HandleArrivedAtCarrierAction();
                                break;
                            case AlarmEventType.AlarmCreated:
                                AlarmCreatedAction();
                                break;

                            default:
                                AlarmCreatedAction();
                                break;
                        }
                        break;
                    }
                case AlarmStatus.AlarmHandled:
                    {
                        switch (CarrierProfileViewModel.AlarmStatus)
                        {
                            case AlarmEventType.ArrivedAtCarrier:
                                HandleArrivedAtCarrierAction();
                                break;
                            case AlarmEventType.AlarmCreated:
                                AlarmCreatedAction();
                                break;
                            default:
                                HandleAlarmAction();
                                break;
                        }
                        break;
                    }
            }

            ShowHideCallAndLocationButton();

            // A new adapter is made on each call, so the tab pages are rebuilt from the view
            // model's current state. ChildFragmentManager keeps the page fragments owned by this
            // fragment.
            _adapter = new CarrierOverlayTabAdapter(ChildFragmentManager, CarrierProfileViewModel);
            ViewPager.Adapter = _adapter;

            ViewPager.SetCurrentItem(0, true);

            // Links the tab strip to the pager so that the tab titles come from the adapter and
            // tab taps change the page.
            Tabs.SetupWithViewPager(ViewPager);

            // Starts with the tab card collapsed and only the show-tabs icon visible; ToggleTabs
            // opens it.
            ShowTabs.Visibility = ViewStates.Visible;
            TabCardView.Visibility = ViewStates.Gone;
            ViewPager.Visibility = ViewStates.Visible;
            HideTabs.Visibility = ViewStates.Gone;

        }

        /// <summary>
        /// Shared by both the show and hide icons; the current visibility of the tab card decides
        /// which way to switch.
        /// </summary>
        private void ToggleTabs(object sender, EventArgs e)
        {
            if (TabCardView.Visibility != ViewStates.Gone)
            {
                ShowTabs.Visibility = ViewStates.Visible;
                HideTabs.Visibility = ViewStates.Gone;
                Tabs.Visibility = ViewStates.Gone;
                TabCardView.Visibility = ViewStates.Gone;
            }
            else
            {
                ShowTabs.Visibility = ViewStates.Gone;
                HideTabs.Visibility = ViewStates.Visible;
                Tabs.Visibility = ViewStates.Visible;
                TabCardView.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Handlers are attached once, in OnCreateView, and live as long as the inflated views.
        /// </summary>
        private void SetupEvents()
        {
            ShowTabs.Click += ToggleTabs;
            HideTabs.Click += ToggleTabs;
            AcceptAlarm.Click += AcceptAlarm_Click;
            HandleAlarm.Click += HandleAlarm_Click;
            ForwardAlarm.Click += ForwardAlarm_Click;
            DenyAlarmBusy.Click += DenyAlarmBusy_Click;
            ArrivedAtCarrier.Click += ArrivedAtCarrier_Click;
            EndAlarm.Click += EndAlarm_Click; ;
            AlarmSettings.Click += AlarmSettings_Click;
            callAndLocationCarrier.Click += CallAndLocationCarrier_Click;
        }

        /// <summary>
        /// MvvmLight bindings here run one way, from the view model to the target named in the
        /// second expression. Each one is kept in _bindings so it stays alive and can be detached.
        /// </summary>
        private void SetupBindings()
        {
            // Set mvvm bindings.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ModalIsLoading, () => ButtonClickableLoading));

            // These three lists feed ShowForwardAlarm and the forward-button check, so they must
            // be bound before those checks run.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.MyDepartmentUsers, () => MyDepartmentUsers));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.NearbyDepartmentUsers, () => NearbyDepartmentUsers));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.OtherDepartmentUsers, () => OtherDepartmentUsers));

            // Several targets belong to HomeActivity, so these bindings need the fragment to be
            // attached when SetupBindings runs.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ModalIsLoading, () => HomeActivity.ModalLoading));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ModalLoadingMessage, () => HomeActivity.ModalLoadingText));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.GeneralErrorMessage, () => HomeActivity.GeneralErrorMessage));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.GeneralErrorTitle, () => HomeActivity.GeneralErrorTitle));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.AcceptAlarmTitle, () => AcceptAlarm.Text));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.DenyAlarmBusyTitle, () => DenyAlarmBusy.Text));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.HandleSelfTitle, () => HandleAlarm.Text));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ForwardAlarmTitle, () => ForwardAlarm.Text));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ActiveAlarmTitle, () => AlarmTitle.Text));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.EndTitle, () => EndAlarm.Text));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ArrivedAtCarrierButtonTitle, () => ArrivedAtCarrier.Text));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CallUnitText, () => CallUnitText.Text));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ShowCustomerNotations, () => ShowNotations));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.Unauthorized, () => HomeActivity.Unauthorized));

        }

        private void OpenEndAlarmDialog()
        {
            FragmentTransaction transaction = FragmentManager.BeginTransaction();

            // Uses the map fragment instance passed to the constructor, as AlarmSettings_Click
            // does.
            _endAlarmDialog = new EndAlarmDialogFragment(CarrierProfileViewModel, carrierProfileMapFragment);
            _endAlarmDialog.Show(transaction, FragmentDialogKeys.EndAlarmDialog);
        }

        /// <summary>
        /// The forward dialog gets the activity as well as the view model and shows itself with a
        /// transaction of its own.
        /// </summary>
        private void OpenForwardAlarmDialog()
        {
            var transaction = FragmentManager.BeginTransaction();
            var departments = new MyDepartmentsFragment();

            _forwardAlarmDialogFragment = new ForwardAlarmDialogFragment(CarrierProfileViewModel, HomeActivity);
            _forwardAlarmDialogFragment.Show(transaction, FragmentDialogKeys.ForwardAlarmDialog);
        }

        /// <summary>
        /// Shown only when notations are on; it takes over sending the handled request.
        /// </summary>
        private void OpenHandleAlarmDialog()
        {
            var transaction = FragmentManager.BeginTransaction();

            _handleAlarmDialogFragment = new HandleAlarmDialogFragment(CarrierProfileViewModel);
            _handleAlarmDialogFragment.Show(transaction, FragmentDialogKeys.HandleAlarmDialog);
        }

        /// <summary>
        /// Every tap on the arrived button goes through this dialog, whatever ShowNotations is set
        /// to.
        /// </summary>
        private void OpenArrivedAtCarrierDialog()
        {
            var transaction = FragmentManager.BeginTransaction();

            _arrivedAtCarrierDialog = new ArrivedAtCarrierDialogFragment(CarrierProfileViewModel, carrierProfileMapFragment);
            _arrivedAtCarrierDialog.Show(transaction, FragmentDialogKeys.ArrivedAtCarrierDialog);
        }

        /// <summary>
        /// The button does what its icon shows: with the force-locate icon it sends a locate
        /// request, with the phone icon it opens the dialer with the device number already filled
        /// in. ActionDial needs no call permission because the user still has to press call.
        /// </summary>
        private async void CallAndLocationCarrier_Click(object sender, EventArgs e)
        {
            if (CarrierProfileViewModel.ShowForceLocateButton && !_callAndLocationShowsPhone)
            {
                await CarrierProfileViewModel.SendForceLocate();
            }
            else
            {
                var carrierNumber = CarrierProfileViewModel.CurrentActiveAlarm?.Device?.PhoneNumber;
                if (!string.IsNullOrEmpty(carrierNumber))
                {
                    var uri = Android.Net.Uri.Parse($"tel:{carrierNumber}");
                    var intent = new Android.Content.Intent(Android.Content.Intent.ActionDial, uri);
                    Context.StartActivity(intent);
                }
            }
        }

        /// <summary>
        /// Opens the trace settings dialog with the view model, map fragment and activity, under
        /// the tag "tracesettings".
        /// </summary>
        private void AlarmSettings_Click(object sender, EventArgs e)
        {
            var transaction = FragmentManager.BeginTransaction();

            _traceSettingsDialogFragment = new TraceSettingsDialogFragment(CarrierProfileViewModel, carrierProfileMapFragment, HomeActivity);
            _traceSettingsDialogFragment.Show(transaction, "tracesettings");
        }

        private void Pin_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Does nothing when there is no active alarm id. Any button change after a decline comes
        /// from the view model and the Messenger handlers, not from this method.
        /// </summary>
        private async void DenyAlarmBusy_Click(object sender, EventArgs e)
        {
            if (CarrierProfileViewModel.ActiveAlarmId.HasValue)
            {
                await CarrierProfileViewModel.DeclineAlarm(CarrierProfileViewModel.ActiveAlarmId.Value);
            }
        }

        /// <summary>
        /// Only sends the request; the buttons change when AlarmAcceptedMessage arrives and
        /// ShowForwardAlarm runs.
        /// </summary>
        private async void AcceptAlarm_Click(object sender, EventArgs e)
        {
            await CarrierProfileViewModel.SendAcceptAlarm();
        }

        private void ForwardAlarm_Click(object sender, EventArgs e)
        {
            OpenForwardAlarmDialog();
        }

        /// <summary>
        /// An async void handler, so any exception from SendAlarmHandled is raised on the UI thread
        /// and not returned to a caller.
        /// </summary>
        private async void HandleAlarm_Click(object sender, EventArgs e)
        {
            if (ShowNotations == true)
            {
                OpenHandleAlarmDialog();
            }
            else
            {
                // With notations off, the request is sent straight away with both flags false and
                // an empty note, in place of the dialog's input.
                await CarrierProfileViewModel.SendAlarmHandled(false, false, "");
            }
        }

        private void ArrivedAtCarrier_Click(object sender, EventArgs e)
        {
            OpenArrivedAtCarrierDialog();
        }

        /// <summary>
        /// Like HandleAlarm_Click: the dialog is used only when notations are on, otherwise the
        /// view model ends the alarm directly.
        /// </summary>
        private async void EndAlarm_Click(object sender, EventArgs e)
        {
            if (ShowNotations == true)
            {
                OpenEndAlarmDialog();
            }
            else
            {
                await CarrierProfileViewModel.SendEndAlarm();
            }
        }

        /// <summary>
        /// Picks the layout after an alarm is accepted or forwarded. If any department list has a
        /// user, handle and forward are shown; if all three are empty, end and arrived are shown.
        /// For example, 0 local, 2 nearby and 0 other users give handle and forward.
        /// </summary>
        private void ShowForwardAlarm()
        {
            if (_myDepartmentUsers.Any() || _nearbyDepartmentUsers.Any() || _otherDepartmentUsers.Any())
            {
                AcceptAlarmAction();
            }
            else
            {
                HandleAlarmAction();
            }
        }

        /// <summary>
        /// Chooses the icon only while the button is hidden, and the phone is chosen first. With
        /// both flags true and the button hidden, it becomes a green phone. Once the button is
        /// visible, its icon stays the same until both flags turn false and it is hidden again.
        /// </summary>
        private void ShowHideCallAndLocationButton()
        {
            if (CarrierProfileViewModel.ShowPhoneButton && callAndLocationCarrier.Visibility == ViewStates.Gone)
            {
                // Finds the drawable id by reflection on the generated Resource.Drawable class; if
                // no field has that name, GetField returns null and the call throws.
                var phoneButtonDrawableInt = (int)(typeof(Resource.Drawable)).GetField("PhoneButton").GetValue(null);
                callAndLocationCarrier.SetColorFilter(Android.Graphics.Color.Rgb(16, 155, 1));
                callAndLocationCarrier.SetImageResource(phoneButtonDrawableInt);
                callAndLocationCarrier.Visibility = ViewStates.Visible;
                _callAndLocationShowsPhone = true;
                return;
            }
            // Reached only when the phone button is not wanted. The black locate icon clears the
            // phone flag, so a tap sends a force-locate request.
            if (CarrierProfileViewModel.ShowForceLocateButton && callAndLocationCarrier.Visibility == ViewStates.Gone)
            {
                var forceLocateDrawableInt = (int)(typeof(Resource.Drawable)).GetField("ForceLocate").GetValue(null);
                callAndLocationCarrier.SetColorFilter(Android.Graphics.Color.Black);
                callAndLocationCarrier.SetImageResource(forceLocateDrawableInt);
                callAndLocationCarrier.Visibility = ViewStates.Visible;
                _callAndLocationShowsPhone = false;
                return;
            }
            // The button is hidden only when neither option is wanted; in any other case, a
            // visible button is left as it is.
            if (!CarrierProfileViewModel.ShowPhoneButton && !CarrierProfileViewModel.ShowForceLocateButton)
            {
                if (callAndLocationCarrier.Visibility == ViewStates.Visible)
                {
                    callAndLocationCarrier.Visibility = ViewStates.Gone;
                }
            }
        }
    }
}
