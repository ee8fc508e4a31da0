/*
 * Builds the rows of a two-section expandable list for a department: carriers, and alarm receivers
 * with an active alarm. The lists and the admin label are copied from MyDepartmentViewModel
 * through one-way MvvmLight bindings created in the constructor. Carrier rows show the name,
 * battery state, a tracing or alarm icon and a background colour picked from the alarm's status.
 * Receiver rows show the name and an admin label. Each row is tagged with its group and child
 * position and uses the adapter as its click listener. OnClick then loads a carrier or alarm
 * receiver profile fragment in HomeActivity, while the carrier's Trace icon opens the carrier
 * profile on a different tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using GalaSoft.MvvmLight.Helpers;
using GalaSoft.MvvmLight.Views;
using LanroNor.Common.DTO;
using LanroNor.Common.Enumerators;
using RendaVan.Droid.Activities;
using RendaVan.Droid.Fragments;
using RendaVan.Service.ViewModels;


namespace RendaVan.Droid.Adapters
{
    public class ExpandableDepartmentAdapter : BaseExpandableListAdapter, View.IOnClickListener
    {
        readonly Activity Activity;

        /// <summary>
        /// Holds the bindings created in SetupBindings so they stay referenced for the adapter's
        /// lifetime.
        /// </summary>
        List<Binding> _bindings = new List<Binding>();

        /// <summary>
        /// Resolved on every read instead of being stored. When the service App is not initialized,
        /// the getter first runs Init(Startup.Initialize()) and takes MyDepartment from its result.
        /// </summary>
        public MyDepartmentViewModel MyDepartmentViewModel => RendaVan.Service.App.IsInitialized ? RendaVan.Service.App.Locator.MyDepartment : RendaVan.Service.App.Init(Startup.Initialize()).MyDepartment;

        string _admin;

        /// <summary>
        /// Filled by binding from the view model and shown on receiver rows whose user has role id
        /// 4.
        /// </summary>
        public string AdminText
        {
            get
            {
                return _admin;
            }
            set
            {
                _admin = value;
            }
        }


        /// <summary>
        /// Start empty so the child counts are 0 until a binding replaces the reference.
        /// </summary>
        public List<CarrierMinDTO> CarrierList { get; set; } = new List<CarrierMinDTO>();
        public List<UserMinDTO> AlarmReceiverList { get; set; } = new List<UserMinDTO>();
        public List<UserMinDTO> ActiveAlarmReceiverList { get; set; } = new List<UserMinDTO>();


        public ExpandableDepartmentAdapter(Activity newContext)
        {
            Activity = newContext;
            // The bindings are created once here, so the list properties follow the view model
            // from construction onward.
            SetupBindings();
        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            var row = convertView;
            if (row == null)
            {
                row = Activity.LayoutInflater.Inflate(Resource.Layout.item_details_header, null);
            }

            if (groupPosition == 0)
            {
                row.FindViewById<TextView>(Resource.Id.text).Text = MyDepartmentViewModel.CarriersHeaderTitle;
            }
            else if (groupPosition == 1)
            {
                row.FindViewById<TextView>(Resource.Id.text).Text = MyDepartmentViewModel.AlarmReceiversHeaderTitle;
            }

            if (isExpanded)
            {
                row.FindViewById<ImageView>(Resource.Id.picture).SetImageResource(Resource.Drawable.ic_keyboard_arrow_down_black_24dp);
            }
            else
            {
                row.FindViewById<ImageView>(Resource.Id.picture).SetImageResource(Resource.Drawable.ic_keyboard_arrow_down_mirrored_black_24dp);
            }

            return row;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            var cleanRow = convertView;

            // Each call inflates a new row, so the Trace click lambda added by the helper is never
            // attached twice to the same view.
            if (groupPosition == 0)
            {
                cleanRow = Activity.LayoutInflater.Inflate(Resource.Layout.item_details_department_carrier, null);
            }
            else if (groupPosition == 1)
            {
                cleanRow = Activity.LayoutInflater.Inflate(Resource.Layout.item_details_alarm_receiver, null);
            }

            GetChildViewHelper(groupPosition, childPosition, cleanRow, out View row);

            if (isLastChild)
            {
                var endSeparator = row.FindViewById<View>(Resource.Id.item_end_separator);
                endSeparator.LayoutParameters.Height = 6;
            }

            return row;
        }

        public override int GetChildrenCount(int groupPosition)
        {
            if (groupPosition == 0)
            {
                // The null-conditionals return 0 if a binding sets a list to null.
                return CarrierList?.Count ?? 0;
            }
            else if (groupPosition == 1)
            {
                // Counts ActiveAlarmReceiverList, so the second group shows only receivers with an
                // active alarm.
                return ActiveAlarmReceiverList?.Count ?? 0;
            }

            return 0;
        }

        public override int GroupCount => 2;


        void GetChildViewHelper(int groupPosition, int childPosition, View cleanRow, out View row)
        {
            var textToShow = string.Empty;

            if (groupPosition == 0)
            {
                // A null entry leaves the name empty and the icons as the layout defines them, but
                // the row still gets its tag and click listener.
                if (CarrierList[childPosition] != null)
                {

                    var rowData = CarrierList[childPosition];
                    textToShow = rowData.FirstName + " " + rowData.LastName;

                    // For example, a battery level of 42 shows as "42%".
                    cleanRow.FindViewById<TextView>(Resource.Id.tvPhoneBattery).Text = $"{rowData.BatteryLevel}" + "%";
                    var battery = cleanRow.FindViewById<ImageView>(Resource.Id.phoneBatteryIcon);

                    // Charging takes precedence over a low battery. Otherwise a level of 14 shows
                    // the low-battery icon, while 15 keeps the layout's icon.
                    if (rowData.Charging)
                    {
                        battery.SetImageResource(Resource.Drawable.charging);
                    }
                    else if (rowData.BatteryLevel < 15)
                    {
                        battery.SetImageResource(Resource.Drawable.lowbattery);
                    }

                    // The tracing icon appears only when no alarm is active, so the alarm icon
                    // takes its place.
                    if (rowData.TraceIsActive && !rowData.IsAlarmActive)
                    {
                        cleanRow.FindViewById<ImageView>(Resource.Id.tracing).Visibility = ViewStates.Visible;
                    }

                    if (rowData.IsAlarmActive)
                    {
                        var active = cleanRow.FindViewById<ImageView>(Resource.Id.alarming);
                        var color = cleanRow.FindViewById<LinearLayout>(Resource.Id.itemColor);

                        // If AlarmList is null or has no alarm with that id, the alarm icon is
                        // still shown but the background colour is left unchanged.
                        var alarm = MyDepartmentViewModel.AlarmList?.Find(a => a.Id == rowData.ActiveAlarmId);

                        active.Visibility = ViewStates.Visible;

                        if (alarm != null)
                        {

                            // A declined alarm gets the pending-answer colour and the cancelled
                            // label whatever its status. BeingHandled and Canceled share the
                            // in-progress colour, and any other status gets the normal colour.
                            if (MyDepartmentViewModel.DeclinedAlarms.Contains(alarm.Id))
                            {
                                color.SetBackgroundColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.alarmPendingAnswer)));
                                cleanRow.FindViewById<TextView>(Resource.Id.cancelled).Visibility = ViewStates.Visible;
                            }
                            else if (alarm != null && alarm.Status == AlarmStatus.AlarmCreated)
                            {
                                color.SetBackgroundColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.alarmCreated)));
                            }
                            else if ((alarm != null && alarm.Status == AlarmStatus.BeingHandled)
                                || (alarm != null && alarm.Status == AlarmStatus.Canceled))
                            {
                                color.SetBackgroundColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.alarmInProgress)));
                            }
                            else
                            {
                                color.SetBackgroundColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.normalColor)));
                            }
                        }
                    }

                    var tracingIcon = cleanRow.FindViewById<ImageView>(Resource.Id.Trace);
                    // The lambda captures childPosition and opens the carrier profile on tab 0,
                    // while a tap on the row itself opens tab 1.
                    tracingIcon.Click += (sender, e) =>
                    {
                        ShowCarrierDetails(childPosition);
                    };
                }
            }
            else if (groupPosition == 1)
            {
                if (ActiveAlarmReceiverList[childPosition] != null)
                {
                    var rowData = ActiveAlarmReceiverList[childPosition];

                    textToShow = rowData.FirstName + " " + rowData.LastName;
                    
                    // Comparing with true makes a null UserRoles count as not admin, because the
                    // null-conditional then yields null.
                    if (rowData.UserRoles?.Any(a=> a.RoleId == 4) == true)
                    {
                        cleanRow.FindViewById<TextView>(Resource.Id.adminTextView).Text = AdminText;
                    }

                }
            }
            else
            {
                textToShow = string.Empty;
            }
          
            cleanRow.FindViewById<TextView>(Resource.Id.text).Text = textToShow;           

            // Stored as an int array under the Trace id. For example, {0, 2} means the third
            // carrier, and OnClick reads it back with ToArray<int>().
            var tag = new[] { groupPosition, childPosition };
            // force the view to have a tag so we can 
            // tell what was clicked on
            cleanRow.SetTag(Resource.Id.Trace, tag);

            // The adapter itself handles every row click through OnClick instead of a separate
            // handler per row.
            cleanRow.SetOnClickListener(this);
            row = cleanRow;
        }

        public void OnClick(View v)
        {
            int[] tagAry = v.GetTag(Resource.Id.Trace).ToArray<int>();
            int groupPos = tagAry[0];
            int childPos = tagAry[1];

            // Clicks require the activity to be a HomeActivity. Any other type makes this null and
            // the LoadFragment call fails.
            var homeActivity = Activity as HomeActivity;

            // Group 0 opens the carrier profile on tab 1 with the carrier DTO. Any other group
            // opens the alarm receiver profile by id from ActiveAlarmReceiverList.
            if (groupPos == 0)
            {
                homeActivity.LoadFragment(new CarrierProfileContainerFragment(selectedTabIndex: 1, CarrierList[childPos]));
            }
            else
            {
                homeActivity.LoadFragment(new AlarmReceiverProfileFragment(ActiveAlarmReceiverList[childPos].Id));
            }
        }

        public void ShowCarrierDetails(int childPosition)
        {
            var homeActivity = Activity as HomeActivity;
            homeActivity.LoadFragment(new CarrierProfileContainerFragment(selectedTabIndex: 0, CarrierList[childPosition]));
        }

        void SetupBindings()
        {
            // The one-way bindings copy each view model property into the matching adapter
            // property, replacing the list reference instead of editing it.
            _bindings.Add(this.SetBinding(() => MyDepartmentViewModel.Carriers, () => CarrierList, BindingMode.OneWay));
            _bindings.Add(this.SetBinding(() => MyDepartmentViewModel.AlarmReceivers, () => AlarmReceiverList, BindingMode.OneWay));
            _bindings.Add(this.SetBinding(() => MyDepartmentViewModel.ActiveAlarmReceivers, () => ActiveAlarmReceiverList, BindingMode.OneWay));
            _bindings.Add(this.SetBinding(() => MyDepartmentViewModel.AdminText, () => AdminText, BindingMode.OneWay));
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        /// <summary>
        /// Positions serve as ids, and HasStableIds true tells the list they stay the same.
        /// </summary>
        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return null;
        }

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        public override bool HasStableIds => true;
    }
}
