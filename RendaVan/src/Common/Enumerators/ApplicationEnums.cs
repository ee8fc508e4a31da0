/*
 * Defines the app's named choice sets as enums nested in one static class, referenced as
 * ApplicationEnums.Name.Member. No member has an explicit value, so each one's underlying int is
 * its zero-based position in declaration order.
 */
namespace RendaVan.Common.Enumerators
{
    /// <summary>
    /// Static, so it cannot be instantiated and only serves to group the nested enums.
    /// </summary>
    public static class ApplicationEnums
    {
        public enum AlarmReceiverProfileSections
        {
            AlarmReceiver,
            AlarmSettings
        }

        public enum AlarmList
        {
            Alarm,
            Notification
        }

        public enum AllUsersListExpandableSections
        {
            MyDepartmentUsers,
            NearbyDepartmentUsers,
            OtherDepartmentUsers
        }

        public enum CarrierMapActionSegments
        {
            ActionPlan,
            Status
        }

        public enum CarrierMapStartSearchReasons
        {
            ActionPlan,
            Risk,
            Other
        }

        public enum CarrierProfileExpandableSections
        {
            Information,
            SafetyAreas,
            LocalizationUnits
        }

        public enum CarrierProfileInfoPart
        {
            PhoneAddress,
            Information,
            PersonalIdentityNumber,
            CloselyRelatedContactPerson
        }

        public enum CarrierTabs
        {
            Map,
            Information
        }

        public enum MapSettingsSegmentsList
        {
            ShowUserPosition,
            ShowGeofence,
            EnableSatelliteView
        }

        public enum MyDepartmentExpandableSections
        {
            Carrier,
            LarmReceiver
        }

        /// <summary>
        /// Has a single member, SavedUserKey, whose value is 0.
        /// </summary>
        public enum SharedPreferencesKeys
        {
            SavedUserKey
        }

        /// <summary>
        /// MyDepartment and MyDepartments are separate choices. With implicit numbering Logout is
        /// 6, and inserting a member above it would shift that number.
        /// </summary>
        public enum SideMenuChoices
        {
            MyCarrier,
            MyDepartment,
            MyDepartments,
            AlarmList,
            UserProfile,
            Support,
            Logout
        }

        public enum SupportView
        {
            QandA,
            Guide,
            Contact
        }

    }
}
