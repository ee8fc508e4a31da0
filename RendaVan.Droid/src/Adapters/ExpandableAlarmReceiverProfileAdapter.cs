/*
 * Builds the rows of an Android ExpandableListView with one collapsible section for an alarm
 * receiver. The header shows the first and last name from the UserDTO passed to the constructor,
 * and its single child row shows the email and phone number. GetGroupView reuses a recycled header
 * row when one is given and picks the arrow drawable from the expansion state. GetChildView
 * inflates a layout for the group and passes it to GetChildViewHelper to fill. The DTO and view
 * model are set once in the constructor and read each time a row is built.
 */
using LanroNor.Common.DTO;
using RendaVan.Droid.Activities;
using RendaVan.Service.ViewModels;
using System;

using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace RendaVan.Droid.Adapters
{
    public class ExpandableAlarmReceiverProfileAdapter : BaseExpandableListAdapter
    {
        /// <summary>
        /// Hosting activity whose LayoutInflater builds every header and child row.
        /// </summary>
        readonly Activity Context;

        /// <summary>
        /// Read only for the AlarmSettings header text at group position 1.
        /// </summary>
        AlarmReceiverDetailsViewModel AlarmReceiverDetailsViewModel;

        public ExpandableAlarmReceiverProfileAdapter(Activity newContext, UserDTO alarmReceiverDetails, AlarmReceiverDetailsViewModel AlarmReceiverDetailsViewModel)
        {
            Context = newContext;
            AlarmReceiverDetails = alarmReceiverDetails;
            this.AlarmReceiverDetailsViewModel = AlarmReceiverDetailsViewModel; 
        }

        /// <summary>
        /// Source of the name, email and phone number; every row reads it without a null check.
        /// </summary>
        protected UserDTO AlarmReceiverDetails { get; set; }


        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            var row = convertView;
            if (row == null)
            {
                // Inflated with a null root, so the layout's root parameters are not resolved
                // against a parent.
                row = Context.LayoutInflater.Inflate(Resource.Layout.item_details_header, null);
            }

            if (groupPosition == 0)
            {
                row.FindViewById<TextView>(Resource.Id.text).Text = AlarmReceiverDetails.FirstName + " " + AlarmReceiverDetails.LastName;
            }
            else if (groupPosition == 1)
            {
                row.FindViewById<TextView>(Resource.Id.text).Text = AlarmReceiverDetailsViewModel.AlarmSettings;
            }

            // Both states use the down-arrow drawable; the collapsed state uses its mirrored
            // variant.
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

            if (groupPosition == 0)
            {
                cleanRow = Context.LayoutInflater.Inflate(Resource.Layout.item_details_employee_misc, null);
            }
            else if (groupPosition == 1)
            {
                cleanRow = Context.LayoutInflater.Inflate(Resource.Layout.item_details_alarm_setting, null);
            }

            // The helper fills the fields and hands the same view back through the out parameter.
            GetChildViewHelper(groupPosition, childPosition, cleanRow, out View row);

            var endSeparator = row.FindViewById<View>(Resource.Id.item_end_separator);
            // Set on every child without checking isLastChild. With one group holding one child,
            // that child is always the last one.
            endSeparator.LayoutParameters.Height = 6;

            return row;
        }

        /// <summary>
        /// Group 0 has exactly one child, the contact row; every other position reports none.
        /// </summary>
        public override int GetChildrenCount(int groupPosition)
        {
            if (groupPosition == 0)
            {
                return 1;
            }

            return 0;
        }

        public override int GroupCount => 1;

        void GetChildViewHelper(int groupPosition, int childPosition, View cleanRow, out View row)
        {
            if (groupPosition == 0 && childPosition == 0)
            {
                cleanRow.FindViewById<TextView>(Resource.Id.text).Text = AlarmReceiverDetails.Email;
                cleanRow.FindViewById<TextView>(Resource.Id.telephoneNumber).Text = AlarmReceiverDetails.Phonenumber;

            }

            row = cleanRow;
        }

        /// <summary>
        /// No backing objects are exposed because rows are built straight from the DTO, so GetChild
        /// returns null.
        /// </summary>
        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        /// <summary>
        /// Ids are the positions themselves; with HasStableIds true the list treats the same
        /// position as the same item.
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
