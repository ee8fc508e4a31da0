/*
 * Shows a device status panel for a carrier profile (battery, heartbeat, trace, alarm, last
 * position) and keeps it in step with the view model. The constructor stores the view model and
 * subscribes to trace and alarm messages on the default MvvmLight messenger, and each message
 * re-runs the visibility logic. OnCreateView inflates the layout and looks up its widgets only
 * once, then rebuilds the bindings and refreshes the panel on every call. UpdateView picks which
 * info containers show from IsTraceActive and IsAlarmActive, and TraceEnded is its fallback
 * layout. OnDestroy detaches the bindings and drops every messenger subscription.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.Runtime;
using RendaVan.Service.ViewModels;
using Android.Support.V4.Widget;
using GalaSoft.MvvmLight.Helpers;
using System.Collections.Generic;
using Android.Support.V4.View;
using RendaVan.Droid.Activities;
using GalaSoft.MvvmLight.Messaging;
using RendaVan.Common.Messages;

namespace RendaVan.Droid.Fragments
{
    public class CarrierProfileStatusFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Cached root view, kept across OnCreateView calls so inflation and widget lookup happen
        /// once per fragment instance.
        /// </summary>
        private Android.Views.View _view;

        /// <summary>
        /// Bindings for the current view; SetupBindings detaches and replaces them, and OnDestroy
        /// detaches them.
        /// </summary>
        private List<Binding> _bindings;
        private Android.Support.V4.Widget.NestedScrollView Nsv;
        private Android.Widget.TextView BatteryStatus;
        private Android.Widget.TextView HeartBeatStatus;
        private Android.Widget.TextView TraceStartedDate;
        private Android.Widget.TextView AlarmStartedDate;
        private Android.Widget.TextView Device;
        private Android.Widget.LinearLayout AlarmInfoContainer;
        private Android.Widget.TextView TextAlarmStatusInfo;
        private Android.Widget.TextView TextAlarmStatus;
        private Android.Widget.TextView TraceReasonText;
        private Android.Widget.TextView TraceReasonTextInfo;
        private Android.Widget.TextView TextAlarmStartedInfo;
        private Android.Widget.TextView LastPosition;
        private Android.Widget.TextView BatteryStatusInfo;
        private Android.Widget.TextView HeartBeatStatusInfo;
        private Android.Widget.TextView TraceStartedDateInfo;
        private Android.Widget.TextView LastPositionInfo;
        private Android.Widget.LinearLayout TraceInfoContainer;
        private Android.Widget.LinearLayout LastPositionInfoContainer;
        private Android.Widget.LinearLayout HeartBeatInfoContainer;
        private Android.Widget.LinearLayout BatteryStatusInfoContainer;

        
        /// <summary>
        /// Public field, set from the constructor argument and read by every binding expression and
        /// by UpdateView.
        /// </summary>
        public CarrierProfileViewModel CarrierProfileViewModel;

        /// <summary>
        /// Uses an `as` cast, so this is null when the host is not a HomeActivity, yet the bindings
        /// to activity properties dereference it.
        /// </summary>
        public HomeActivity HomeActivity => Activity as HomeActivity;

        public CarrierProfileStatusFragment(CarrierProfileViewModel model)
        {
           CarrierProfileViewModel = model;
            _bindings = new List<Binding>();

            // All six handlers are registered with `this` as recipient, so the single
            // Unregister(this) in OnDestroy removes them all. They use the widget fields, so they
            // depend on SetupView having run.
            Messenger.Default.Register<TraceMessage>(this, m =>
            {
               UpdateView();
            });

            // An end-trace message goes straight to TraceEnded instead of UpdateView, so the
            // trace-ended layout shows whatever the view model flags say.
            Messenger.Default.Register<EndTraceMessage>(this, m =>
            {
                TraceEnded();
            });

            Messenger.Default.Register<AlarmCreatedMessage>(this, m =>
            {
                UpdateView();
            });

            Messenger.Default.Register<AlarmHandledMessage>(this, m =>
            {
                UpdateView();
            });

            Messenger.Default.Register<AlarmAcceptedMessage>(this, m =>
            {
                UpdateView();
            });

            Messenger.Default.Register<AlarmArrivedAtCarrierMessage>(this, m =>
            {
                UpdateView();
            });
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {

            // Only true on the first call; later calls reuse `_view` and the widget fields already
            // resolved from it.
            if (_view == null)
            {
                _view = inflater.Inflate(Resource.Layout.fragment_profile_device_active_status_info, container,
                    false);

                SetupView();
            }

            // Bindings are recreated on every OnCreateView, including when the cached view is
            // reused; the previous ones are detached first.
            SetupBindings();
            // Runs after SetupBindings so container visibility reflects the view model's current
            // state when the view is returned.
            UpdateView();
            // Turns on nested scrolling for the scroll view, and FillViewport stretches its
            // content to at least the viewport height.
            ViewCompat.SetNestedScrollingEnabled(Nsv, true);
            Nsv.FillViewport = true;
            return _view;
        }

        /// <summary>
        /// Cleanup happens in OnDestroy, not OnDestroyView, so bindings and subscriptions live as
        /// long as the fragment, even while its view is detached.
        /// </summary>
        public override void OnDestroy()
        {
            foreach (var binding in _bindings)
            {
                binding.Detach();
            }
            Messenger.Default.Unregister(this);
            base.OnDestroy();
        }

        /// <summary>
        /// Resolves every widget from the cached root view; UpdateView, TraceEnded and
        /// SetupBindings all rely on these fields being set.
        /// </summary>
        void SetupView()
        {
            Nsv = _view.FindViewById<NestedScrollView>(Resource.Id.nsv_profile_device_active_status_info);
            BatteryStatus = _view.FindViewById<TextView>(Resource.Id.tv_profile_device_battery_status);
            HeartBeatStatus = _view.FindViewById<TextView>(Resource.Id.tv_profile_device_heartbeat_status);
            TraceStartedDate = _view.FindViewById<TextView>(Resource.Id.tv_profile_device_trace_date);
            AlarmStartedDate = _view.FindViewById<TextView>(Resource.Id.tv_profile_device_alarm_start_date);
            Device = _view.FindViewById<TextView>(Resource.Id.profile_device_name);
            AlarmInfoContainer = _view.FindViewById<LinearLayout>(Resource.Id.fragment_profile_device_active_connection_status);
            TextAlarmStatusInfo = _view.FindViewById<TextView>(Resource.Id.tv_profile_device_alarm_status_info);
            TextAlarmStatus = _view.FindViewById<TextView>(Resource.Id.tv_profile_device_alarm_status);
            TraceReasonText = _view.FindViewById<TextView>(Resource.Id.tv_profile_device_trace_reason);
            TraceReasonTextInfo = _view.FindViewById<TextView>(Resource.Id.tv_profile_device_trace_reason_info);
            TextAlarmStartedInfo = _view.FindViewById<TextView>(Resource.Id.tv_profile_device_alarm_start_date_info);
            LastPosition = _view.FindViewById<TextView>(Resource.Id.tv_profile_device_last_position);
            BatteryStatusInfo = _view.FindViewById<TextView>(Resource.Id.tv_profile_device_battery_status_info);
            HeartBeatStatusInfo = _view.FindViewById<TextView>(Resource.Id.tv_profile_device_heartbeat_status_info);
            TraceStartedDateInfo = _view.FindViewById<TextView>(Resource.Id.tv_profile_device_trace_date_info);
            LastPositionInfo = _view.FindViewById<TextView>(Resource.Id.tv_profile_device_last_position_info);
            TraceInfoContainer = _view.FindViewById<LinearLayout>(Resource.Id.fragment_profile_device_active_trace_status);
            LastPositionInfoContainer = _view.FindViewById<LinearLayout>(Resource.Id.fragment_profile_device_active_position_status);
            HeartBeatInfoContainer = _view.FindViewById<LinearLayout>(Resource.Id.fragment_profile_device_heartbeat_status);
            BatteryStatusInfoContainer = _view.FindViewById<LinearLayout>(Resource.Id.fragment_profile_device_active_battery_status);
        }

        /// <summary>
        /// Example: IsTraceActive true and IsAlarmActive false gives the trace layout;
        /// IsAlarmActive true gives the alarm layout whatever the trace flag is; any other
        /// combination falls back to TraceEnded.
        /// </summary>
        void UpdateView()
        {
            // The battery text is only written when a device is present. For example, BatteryLevel
            // 80 gives " 80%", with a leading space.
            if (CarrierProfileViewModel?.CurrentDevice != null)
            {
                BatteryStatus.Text = $" {CarrierProfileViewModel?.CurrentDevice?.BatteryLevel}%";
            }

            if (CarrierProfileViewModel.IsTraceActive && CarrierProfileViewModel.IsAlarmActive == false)
            {
                BatteryStatusInfoContainer.Visibility = ViewStates.Visible;
                HeartBeatInfoContainer.Visibility = ViewStates.Gone;
                TraceInfoContainer.Visibility = ViewStates.Visible;
                AlarmInfoContainer.Visibility = ViewStates.Gone;
                LastPositionInfoContainer.Visibility = ViewStates.Visible;
            }
            else if(CarrierProfileViewModel.IsAlarmActive == true)
            {
                BatteryStatusInfoContainer.Visibility = ViewStates.Visible;
                HeartBeatInfoContainer.Visibility = ViewStates.Gone;
                AlarmInfoContainer.Visibility = ViewStates.Visible;
                TraceInfoContainer.Visibility = ViewStates.Gone;
                // TextAlarmStatus is also bound to AlarmStatusText; this direct assignment
                // refreshes it whenever a message triggers UpdateView.
                TextAlarmStatus.Text = CarrierProfileViewModel.AlarmStatusText;
                LastPositionInfoContainer.Visibility = ViewStates.Visible;
            }
            else
            {
                TraceEnded();
            }
        }

        /// <summary>
        /// Public, and also called by the end-trace message handler: it shows battery and heartbeat
        /// and hides the trace and position containers.
        /// </summary>
        public void TraceEnded()
        {
            BatteryStatusInfoContainer.Visibility = ViewStates.Visible;
            HeartBeatInfoContainer.Visibility = ViewStates.Visible;
            TraceInfoContainer.Visibility = ViewStates.Gone;
            LastPositionInfoContainer.Visibility = ViewStates.Gone;
            // If CurrentDevice is null, the `?.` yields a null string and the interpolation
            // produces just " ".
            HeartBeatStatus.Text = $" {CarrierProfileViewModel.CurrentDevice?.LastIncomingMessageDate.ToString()}";
        }

        /// <summary>
        /// Old bindings are detached before the list is cleared so they stop pushing values into
        /// the widgets and the activity; otherwise each OnCreateView would stack another live set.
        /// </summary>
        private void SetupBindings()
        {
            foreach (var binding in _bindings)
            {
                binding.Detach();
            }
            _bindings.Clear();
            // The first four bindings link the loading and error state of the view model with
            // HomeActivity's properties in both directions.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ModalIsLoading, () => HomeActivity.ModalLoading,
                BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.ModalLoadingMessage,
                () => HomeActivity.ModalLoadingText,
                BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.GeneralErrorMessage,
                () => HomeActivity.GeneralErrorMessage,
                BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.GeneralErrorTitle,
                () => HomeActivity.GeneralErrorTitle,
                BindingMode.TwoWay));
            // These bind view model text properties to the panel's TextView texts, two-way, so
            // changes in either side flow to the other.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.TextAlarmStartedInfo,
                () => TextAlarmStartedInfo.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.AlarmStartedText,
                () => AlarmStartedDate.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.TraceStartedTime,
                () => TraceStartedDate.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.LastPositionTime,
                () => LastPosition.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.BatteryStatusInfoText,
                () => BatteryStatusInfo.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.HeartBeatStatusInfoText,
                () => HeartBeatStatusInfo.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.LatestPositionInformationInfo,
                () => LastPositionInfo.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.TraceStartedTimeInfo,
                () => TraceStartedDateInfo.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.TextAlarmStatusInfo,
                () => TextAlarmStatusInfo.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.AlarmStatusText,
                () => TextAlarmStatus.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.TraceReason,
                () => TraceReasonText.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.TraceReasonInfo,
                () => TraceReasonTextInfo.Text, BindingMode.TwoWay));
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.CurrentDeviceName,
                () => Device.Text, BindingMode.TwoWay));
            // Unauthorized is linked to HomeActivity two-way, like the loading and error state
            // above.
            _bindings.Add(this.SetBinding(() => CarrierProfileViewModel.Unauthorized,
               () => HomeActivity.Unauthorized,
               BindingMode.TwoWay));
        }
    }
}
