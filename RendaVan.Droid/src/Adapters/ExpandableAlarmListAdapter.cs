/*
 * Feeds an expandable list with two groups of active alarm records: alarms first and notifications
 * second, both taken from the alarm list view model when the adapter is built. Group headers show
 * a title and an arrow that follows the expanded state. Each child row is inflated fresh and
 * filled by GetChildViewHelper with the carrier name, the translated type and status, and a
 * background colour chosen by decline state and status. The helper tags each row with its group
 * and child position and hooks CleanRow_Click. That handler reads the tag back and opens the
 * carrier profile fragment for the matching record, or sets an error message on the view model
 * when no record matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using LanroNor.Common.DTO;
using RendaVan.Common.Constants;
using RendaVan.Droid.Activities;
using RendaVan.Droid.Fragments;
using RendaVan.Service;
using RendaVan.Service.ViewModels;

namespace RendaVan.Droid.Adapters
{
    public class ExpandableAlarmListAdapter : BaseExpandableListAdapter
    {
        #region Properties

        /// <summary>
        /// Activity that supplies the layout inflater, the context for colour lookups, and
        /// LoadFragment for row clicks.
        /// </summary>
        HomeActivity _homeActivity;
        /// <summary>
        /// Alarm records for group 0, read once from the view model in the constructor. Counts,
        /// rows and clicks all index into this list, so it must agree with what the list view last
        /// asked about.
        /// </summary>
        List<AlarmMinDTO> _activeAlarms;
        /// <summary>
        /// Notification records for group 1, read once alongside the alarm list and indexed the
        /// same way.
        /// </summary>
        List<AlarmMinDTO> _activeNotifications;

        /// <summary>
        /// Resolved on every access. When the app is initialised, the locator's instance is
        /// returned; otherwise the app is first initialised from Startup and its alarm list view
        /// model is returned.
        /// </summary>
        public AlarmListViewModel AlarmListViewModel
        {
            get
            {
                if (App.IsInitialized)
                {
                    return App.Locator.AlarmList;
                }
                return App.Init(Startup.Initialize()).AlarmList;
            }
        }

        #endregion

        #region Constructor

        public ExpandableAlarmListAdapter(HomeActivity homeActivity)
        {
            _homeActivity = homeActivity;

            // The view model is consulted here only to fetch the lists, so later reassignments of
            // these view model properties do not reach the adapter.
            _activeAlarms = AlarmListViewModel.ActiveAlarmsTypeAlarm;
            _activeNotifications = AlarmListViewModel.ActiveAlarmsTypeNotification;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Reuses convertView when the list view passes one and inflates the header layout only
        /// otherwise, so the title and arrow below must be set on every call.
        /// </summary>
        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            View row = convertView;

            if (row == null)
            {
                row = _homeActivity.LayoutInflater.Inflate(Resource.Layout.listview_expandableheader, null);
            }

            // Positions other than 0 and 1 fall through to default and leave the header text
            // empty.
            string cleanGroupPosition = string.Empty;
            switch (groupPosition)
            {
                case 0: //Larm
                    cleanGroupPosition = AlarmListViewModel.AlarmListTitle;
                    break;
                case 1: //Notiser
                    cleanGroupPosition = AlarmListViewModel.NotificationsTitle;
                    break;
                default:
                    break;
            }

            TextView txt = row.FindViewById<TextView>(Resource.Id.listview_expandableheader_headeritem);
            txt.Text = cleanGroupPosition;

            // The arrow points down for an expanded group and right for a collapsed one. Both
            // branches set it because a reused header may still carry the other icon.
            if (isExpanded)
                row.FindViewById<ImageView>(Resource.Id.listview_expandableheader_image).SetImageResource(Resource.Drawable.ic_arrowdropdown);
            else
                row.FindViewById<ImageView>(Resource.Id.listview_expandableheader_image).SetImageResource(Resource.Drawable.ic_arrowdropright);
            return row;
        }

        /// <summary>
        /// Ignores convertView and inflates a new row each time, so the Click handler that
        /// GetChildViewHelper attaches is the only one on that view.
        /// </summary>
        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            View row = convertView;

            row = _homeActivity.LayoutInflater.Inflate(Resource.Layout.listview_expandablerow, null);
            View cleanRow;
            // The helper fills the row and hands the same view back through its out parameter,
            // which is what this method returns.
            GetChildViewHelper(groupPosition, childPosition, row, out cleanRow);

            // The last row of a group gets a spacer height of 6, in pixels as
            // LayoutParameters.Height uses. Setting it directly is enough because the freshly
            // inflated row has not been laid out yet.
            if (isLastChild)
                cleanRow.FindViewById<View>(Resource.Id.listview_expandablerow_horizontalspace).LayoutParameters.Height = 6;

            return cleanRow;
        }

        /// <summary>
        /// Picks the child count by group: position 0 gives the alarm count, 1 gives the
        /// notification count, and any other position ends at the final return 0.
        /// </summary>
        public override int GetChildrenCount(int groupPosition)
        {
            if (GroupCount == 2) //Visa alla
            {
                switch (groupPosition)
                {
                    case 0:
                        return _activeAlarms.Count();
                    case 1:
                        return _activeNotifications.Count();
                    default:
                        break;
                }
            }
            else if (GroupCount == 1) //Visa den med objekt
            {
                //Larm
                if (_activeAlarms.Count() != 0)
                {
                    return _activeAlarms.Count();
                }
                else //Notifications
                {
                    return _activeNotifications.Count();
                }
            }

            return 0;
        }

        /// <summary>
        /// Fixed at two, so both headers show even when one of the lists is empty; that group then
        /// expands to no rows.
        /// </summary>
        public override int GroupCount
        {
            get { return 2; }
        }

        #region Helpers

        /// <summary>
        /// The inflated view arrives as cleanRow and leaves through the out parameter row, so the
        /// caller gets back the same view it passed in, now filled, tagged and clickable.
        /// </summary>
        void GetChildViewHelper(int groupPosition, int childPosition, View cleanRow, out View row)
        {
            // Looks up the row's text fields, images, background and declined label once; each
            // branch below writes into them.
            TextView carrierTitle = cleanRow.FindViewById<TextView>(Resource.Id.listview_expandablerow_firstText);
            TextView expandabilerow_secondText = cleanRow.FindViewById<TextView>(Resource.Id.listview_expandablerow_secondText);
            TextView expandablerow_thirdText = cleanRow.FindViewById<TextView>(Resource.Id.listview_expandablerow_thirdText);
            ImageView expandablerow_image = cleanRow.FindViewById<ImageView>(Resource.Id.listview_expandablerow_image);
            ImageView image = cleanRow.FindViewById<ImageView>(Resource.Id.listview_expandablerow_icon);
            RelativeLayout expandablerow_background = cleanRow.FindViewById<RelativeLayout>(Resource.Id.listview_expandablerow_background);

            TextView expandablerow_declined = cleanRow.FindViewById<TextView>(Resource.Id.listview_expandablerow_declined);

            if (GroupCount == 2) //Visa alla
            {
                switch (groupPosition)
                {
                    case 0: //Larm
                        // ToArray builds an array from the current list and indexes it.
                        // childPosition must therefore be below the alarm count that
                        // GetChildrenCount reported, or the indexing throws
                        // IndexOutOfRangeException.
                        var carrierFleet = _activeAlarms.ToArray()[childPosition];

                        carrierTitle.Text = carrierFleet.CarrierName;
                        // Type and status enums go through the constant translators to a key, and
                        // that key goes through the view model's Translator to the display text.
                        expandabilerow_secondText.Text = AlarmListViewModel.Translator.GetString(ApplicationConstants.AlarmTypeTranslator.GetTranslatedType(carrierFleet.Type));
                        expandablerow_thirdText.Text = AlarmListViewModel.Translator.GetString(ApplicationConstants.AlarmStatusTranslator.GetTranslatedStatus(carrierFleet.Status));

                        // The background colour is picked by precedence: a declined id wins over
                        // any status, then Ongoing, then Hold or Status1, then the read colour for
                        // everything else. For example, an Ongoing alarm whose Id is in
                        // DeclinedAlarms gets the cancelled colour and the declined label, not the
                        // ongoing colour.
                        if (AlarmListViewModel.DeclinedAlarms.Contains(carrierFleet.Id))
                        {
                            expandablerow_background.SetBackgroundColor(new Color(ContextCompat.GetColor(_homeActivity, Resource.Color.cancelledAlarm)));
                            // Only the declined branch touches this label's visibility; every
                            // other row keeps whatever the inflated layout gives it.
                            expandablerow_declined.Visibility = ViewStates.Visible;
                        }
                        else if (carrierFleet.Status == LanroNor.Common.Enumerators.AlarmStatus.Ongoing)
                        {
                            expandablerow_background.SetBackgroundColor(new Color(ContextCompat.GetColor(_homeActivity, Resource.Color.ongoingAlarm)));
                        }
                        else if (carrierFleet.Status == LanroNor.Common.Enumerators.AlarmStatus.Hold || carrierFleet.Status == LanroNor.Common.Enumerators.AlarmStatus.Status1)
                        {
                            expandablerow_background.SetBackgroundColor(new Color(ContextCompat.GetColor(_homeActivity, Resource.Color.holdAlarm)));
                        }
                        else
                        {
                            expandablerow_background.SetBackgroundColor(new Color(ContextCompat.GetColor(_homeActivity, Resource.Color.readAlarm)));
                        }

                        // Only alarm-button (panic) alarms change the icon. All other types keep the icon from
                        // the layout.
                        if (carrierFleet.Type == LanroNor.Common.Enumerators.AlarmType.AlarmButton)
                        {
                            image.SetImageResource(Resource.Drawable.ic_alarm);
                        }
                        // Assigned here to satisfy the out parameter on this path; row is assigned
                        // again after the switch for every path.
                        row = cleanRow;
                        break;

                    case 1: //Notifikationer

                        // Same steps as the alarm case, run against the notification list, so
                        // childPosition must be below the notification count.
                        var carrierFleet1 = _activeNotifications.ToArray()[childPosition];

                        carrierTitle.Text = carrierFleet1.CarrierName;
                        expandabilerow_secondText.Text = AlarmListViewModel.Translator.GetString(ApplicationConstants.AlarmTypeTranslator.GetTranslatedType(carrierFleet1.Type));
                        expandablerow_thirdText.Text = AlarmListViewModel.Translator.GetString(ApplicationConstants.AlarmStatusTranslator.GetTranslatedStatus(carrierFleet1.Status));

                        if (AlarmListViewModel.DeclinedAlarms.Contains(carrierFleet1.Id))
                        {
                            expandablerow_background.SetBackgroundColor(new Color(ContextCompat.GetColor(_homeActivity, Resource.Color.cancelledAlarm)));
                            expandablerow_declined.Visibility = ViewStates.Visible;
                        }
                        else if (carrierFleet1.Status == LanroNor.Common.Enumerators.AlarmStatus.Ongoing)
                        {
                            expandablerow_background.SetBackgroundColor(new Color(ContextCompat.GetColor(_homeActivity, Resource.Color.ongoingAlarm)));
                        }
                        else if (carrierFleet1.Status == LanroNor.Common.Enumerators.AlarmStatus.Hold || carrierFleet1.Status == LanroNor.Common.Enumerators.AlarmStatus.Status1)
                        {
                            expandablerow_background.SetBackgroundColor(new Color(ContextCompat.GetColor(_homeActivity, Resource.Color.holdAlarm)));
                        }
                        else
                        {
                            expandablerow_background.SetBackgroundColor(new Color(ContextCompat.GetColor(_homeActivity, Resource.Color.readAlarm)));
                        }

                        if (carrierFleet1.Type == LanroNor.Common.Enumerators.AlarmType.AlarmButton)
                        {
                            image.SetImageResource(Resource.Drawable.ic_alarm);
                        }

                        row = cleanRow;
                        break;

                    default:
                        break;
                }
            }
            else if (GroupCount == 1) //Visa den med objekt
            {
                //Larm
                if (_activeAlarms.Count() != 0)
                {
                    var carrierFleet = _activeAlarms.ToArray()[childPosition];

                    carrierTitle.Text = carrierFleet.CarrierName;
                    expandabilerow_secondText.Text = AlarmListViewModel.Translator.GetString(ApplicationConstants.AlarmTypeTranslator.GetTranslatedType(carrierFleet.Type));
                    expandablerow_thirdText.Text = AlarmListViewModel.Translator.GetString(ApplicationConstants.AlarmStatusTranslator.GetTranslatedStatus(carrierFleet.Status));

                    if (AlarmListViewModel.DeclinedAlarms.Contains(carrierFleet.Id))
                    {
                        expandablerow_background.SetBackgroundColor(new Color(ContextCompat.GetColor(_homeActivity, Resource.Color.cancelledAlarm)));
                        expandablerow_declined.Visibility = ViewStates.Visible;
                    }
                    else if (carrierFleet.Status == LanroNor.Common.Enumerators.AlarmStatus.Ongoing)
                    {
                        expandablerow_background.SetBackgroundColor(new Color(ContextCompat.GetColor(_homeActivity, Resource.Color.ongoingAlarm)));
                    }
                    else if (carrierFleet.Status == LanroNor.Common.Enumerators.AlarmStatus.Hold || carrierFleet.Status == LanroNor.Common.Enumerators.AlarmStatus.Status1)
                    {
                        expandablerow_background.SetBackgroundColor(new Color(ContextCompat.GetColor(_homeActivity, Resource.Color.holdAlarm)));
                    }
                    else
                    {
                        expandablerow_background.SetBackgroundColor(new Color(ContextCompat.GetColor(_homeActivity, Resource.Color.readAlarm)));
                    }

                    if (carrierFleet.Type == LanroNor.Common.Enumerators.AlarmType.AlarmButton)
                    {
                        image.SetImageResource(Resource.Drawable.ic_alarm);
                    }
                }
                else //Notifications
                {
                    var carrierFleet = _activeNotifications.ToArray()[childPosition];

                    carrierTitle.Text = carrierFleet.CarrierName;
                    expandabilerow_secondText.Text = AlarmListViewModel.Translator.GetString(ApplicationConstants.AlarmTypeTranslator.GetTranslatedType(carrierFleet.Type));
                    expandablerow_thirdText.Text = AlarmListViewModel.Translator.GetString(ApplicationConstants.AlarmStatusTranslator.GetTranslatedStatus(carrierFleet.Status));

                    if (AlarmListViewModel.DeclinedAlarms.Contains(carrierFleet.Id))
                    {
                        expandablerow_background.SetBackgroundColor(new Color(ContextCompat.GetColor(_homeActivity, Resource.Color.cancelledAlarm)));
                        expandablerow_declined.Visibility = ViewStates.Visible;
                    }
                    else if (carrierFleet.Status == LanroNor.Common.Enumerators.AlarmStatus.Ongoing)
                    {
                        expandablerow_background.SetBackgroundColor(new Color(ContextCompat.GetColor(_homeActivity, Resource.Color.ongoingAlarm)));
                    }
                    else if (carrierFleet.Status == LanroNor.Common.Enumerators.AlarmStatus.Hold || carrierFleet.Status == LanroNor.Common.Enumerators.AlarmStatus.Status1)
                    {
                        expandablerow_background.SetBackgroundColor(new Color(ContextCompat.GetColor(_homeActivity, Resource.Color.holdAlarm)));
                    }
                    else
                    {
                        expandablerow_background.SetBackgroundColor(new Color(ContextCompat.GetColor(_homeActivity, Resource.Color.readAlarm)));
                    }

                    if (carrierFleet.Type == LanroNor.Common.Enumerators.AlarmType.AlarmButton)
                    {
                        image.SetImageResource(Resource.Drawable.ic_alarm);
                    }
                }
            }

            // Stores the position as text, with '¤' between group and child, under the background
            // view's id as key. For example, group 1 child 3 becomes "1¤3". CleanRow_Click splits
            // on the same character, so both sides must change together.
            cleanRow.SetTag(Resource.Id.listview_expandablerow_background, groupPosition + "¤" + childPosition);
            // Subscribed on each call. Because GetChildView inflates a new row every time, the
            // view carries this single handler.
            cleanRow.Click += CleanRow_Click;
            row = cleanRow;
        }

        /// <summary>
        /// Reverses the tag set by GetChildViewHelper to find which record was tapped, then opens
        /// the carrier profile for it.
        /// </summary>
        void CleanRow_Click(object sender, EventArgs e)
        {
            View v = (View)sender;
            if (v != null)
            {
                // Index 0 holds the group and index 1 the child, matching the order the tag was
                // built in. A tag without '¤' would leave split with one element, and reading
                // split[1] would throw.
                string[] split = v.GetTag(Resource.Id.listview_expandablerow_background).ToString().Split('¤');
                int cleanChildPosition = 0;
                int cleanGroupPosition = 0;
                // When parsing fails, TryParse sets the value to 0, so an unreadable number is
                // treated as position 0.
                int.TryParse(split[1], out cleanChildPosition);
                int.TryParse(split[0], out cleanGroupPosition);

                // Group 0 rows are matched against the alarm list first.
                if ((GroupCount == 2 && cleanGroupPosition == 0) //Visa alla och group position är Larm och ev Notification
                    ||
                    (GroupCount == 1 && _activeAlarms.Count() != 0)) //Visa den med objekt och det finns Larm
                {
                    //Larm
                    if (_activeAlarms.ToArray().Length > cleanChildPosition)
                    {
                        // Alarms open the profile with both the carrier id and the alarm id.
                        var alarm = _activeAlarms.ToArray()[cleanChildPosition];

                        _homeActivity.LoadFragment(new CarrierProfileContainerFragment(1, alarm.CarrierId, alarm.Id));
                        // Returning here stops the notification lookup and the error message below
                        // from also running.
                        return;
                    }
                }

                // Every click the alarm branch did not handle reaches this notification lookup,
                // including every group 1 row.
                if (
                    (GroupCount == 2)
                    ||
                    (GroupCount == 1)
                    )//Visa alla eller den med objekt
                {
                    //Notification
                    if (_activeNotifications.ToArray().Length > cleanChildPosition)
                    {
                        // Notifications open the profile with the carrier id only.
                        _homeActivity.LoadFragment(new CarrierProfileContainerFragment(1, _activeNotifications.ToArray()[cleanChildPosition].CarrierId));
                        return;
                    }
                }

                // Reached when neither lookup finds a record at the tapped index. The view model's
                // InformationIsNotFullyFetched text is then placed in GeneralErrorMessage.
                AlarmListViewModel.GeneralErrorMessage = AlarmListViewModel.InformationIsNotFullyFetched;
            }
        }

        #endregion

        #region Standard

        /// <summary>
        /// No data objects are handed to the list view, since rows are built straight from the two
        /// lists; this method and GetGroup both return null.
        /// </summary>
        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            // Ids are plain positions, so child ids repeat across the two groups, and the group
            // ids are 0 and 1.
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

        public override bool HasStableIds
        {
            get { return true; }
        }

        #endregion

        #endregion
    }
}
