/*
 * Feeds an ExpandableListView with three fixed groups of users from CarrierProfileViewModel. Each
 * group is picked by casting the group position to AllUsersListExpandableSections, and any
 * position other than the first two sections counts as other departments. Each group pairs a user
 * list with a bool array in the same index order. A child row shows the user's full name in a
 * check box whose state is read from, and written back to, that array, so the ticks live in the
 * view model rather than in the rows.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using LanroNor.Common.DTO;
using RendaVan.Common.Enumerators;
using RendaVan.Service.ViewModels;
using System.Collections.Generic;

namespace RendaVan.Droid.Adapters.Expandable
{
    /// <summary>
    /// The colleagues an alarm can be forwarded to, in three groups (own, nearby and other
    /// departments). Ticking a row sets the matching entry of the view model's check list, which
    /// SendForwardingUsersList reads.
    /// </summary>
    public class ExpandableForwardAlarmUserListAdapter : BaseExpandableListAdapter
    {
        /// <summary>
        /// Used only for its LayoutInflater when rows are built.
        /// </summary>
        readonly Activity Context;

        CarrierProfileViewModel CarrierProfileViewModel;

        public ExpandableForwardAlarmUserListAdapter(Activity newContext, CarrierProfileViewModel carrierProfileViewModel)
        {
            Context = newContext;
            CarrierProfileViewModel = carrierProfileViewModel;
        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            // Header rows carry no handlers, so a recycled row is reused as is; only its text and
            // arrow are reset (drop-down arrow when expanded, right arrow when collapsed).
            var row = convertView ?? Context.LayoutInflater.Inflate(Resource.Layout.listview_expandableheader, null);

            row.FindViewById<TextView>(Resource.Id.listview_expandableheader_headeritem).Text = GetHeader(groupPosition);
            row.FindViewById<ImageView>(Resource.Id.listview_expandableheader_image).SetImageResource(isExpanded ? Resource.Drawable.ic_arrowdropdown : Resource.Drawable.ic_arrowdropright);

            return row;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            // A new row every time, so a recycled row's check handler never writes to another
            // group's list.
            var row = Context.LayoutInflater.Inflate(Resource.Layout.item_forward_alarm_user, null);
            // childPosition indexes both the user list and the check list, so the check list needs
            // at least as many entries as there are users; a shorter one throws
            // IndexOutOfRangeException.
            var user = GetUsers(groupPosition)[childPosition];
            var checkList = GetCheckList(groupPosition);

            var checkBox = row.FindViewById<CheckBox>(Resource.Id.forwardUserCheckBox);
            checkBox.Text = user.FirstName + " " + user.LastName;
            checkBox.Checked = checkList[childPosition];
            // The handler captures this group's array and the row's index, writing each tick
            // straight into the view model.
            checkBox.CheckedChange += (s, e) => checkList[childPosition] = e.IsChecked;

            return row;
        }

        public override int GetChildrenCount(int groupPosition)
        {
            // A list and its check list are set together; without both there is nothing to tick.
            return GetCheckList(groupPosition) == null ? 0 : GetUsers(groupPosition).Count;
        }

        /// <summary>
        /// There are always three groups, even empty ones; an empty group shows only its header.
        /// </summary>
        public override int GroupCount => 3;

        string GetHeader(int groupPosition)
        {
            switch ((ApplicationEnums.AllUsersListExpandableSections)groupPosition)
            {
                case ApplicationEnums.AllUsersListExpandableSections.MyDepartmentUsers:
                    return CarrierProfileViewModel.MyDepartmentUserExpListHeader;
                case ApplicationEnums.AllUsersListExpandableSections.NearbyDepartmentUsers:
                    return CarrierProfileViewModel.NearbyDeparmentUserExpListHeader;
                default:
                    return CarrierProfileViewModel.OtherDepartmentUserExpListHeader;
            }
        }

        List<UserDTO> GetUsers(int groupPosition)
        {
            switch ((ApplicationEnums.AllUsersListExpandableSections)groupPosition)
            {
                case ApplicationEnums.AllUsersListExpandableSections.MyDepartmentUsers:
                    return CarrierProfileViewModel.MyDepartmentUsers ?? new List<UserDTO>();
                case ApplicationEnums.AllUsersListExpandableSections.NearbyDepartmentUsers:
                    return CarrierProfileViewModel.NearbyDepartmentUsers ?? new List<UserDTO>();
                default:
                    return CarrierProfileViewModel.OtherDepartmentUsers ?? new List<UserDTO>();
            }
        }

        bool[] GetCheckList(int groupPosition)
        {
            switch ((ApplicationEnums.AllUsersListExpandableSections)groupPosition)
            {
                case ApplicationEnums.AllUsersListExpandableSections.MyDepartmentUsers:
                    return CarrierProfileViewModel.MyDepartmentCheckList;
                case ApplicationEnums.AllUsersListExpandableSections.NearbyDepartmentUsers:
                    return CarrierProfileViewModel.NearbyDepartmentCheckList;
                default:
                    return CarrierProfileViewModel.OtherDepartmentCheckList;
            }
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            // No backing objects are exposed: GetChild and GetGroup both return null, and the rows
            // are built from the view model directly.
            return null;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            // Ids are positions, so they repeat across groups and shift when lists change;
            // HasStableIds is false accordingly.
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

        public override bool HasStableIds => false;

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }
    }
}
