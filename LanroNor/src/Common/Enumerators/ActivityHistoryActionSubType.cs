/*
 * Lists the detailed kinds of recorded activity, each with a localized label whose ActivityHistory
 * resource key is the member name plus "Display". The enum is flat. Only the name prefix (Login,
 * Trace, Alarm, User, Carrier, Department, Operation, Customer, Device) pairs a subtype with its
 * ActivityHistoryActionType member, and nothing in the type enforces that pairing. Values were
 * appended over time rather than grouped, so a group cannot be picked out by numeric range.
 */
using System.ComponentModel.DataAnnotations;
using LanroNor.Common.Resources;

namespace LanroNor.Common.Enumerators
{
    public enum ActivityHistoryActionSubType
    {
        /// <summary>
        /// This is the default value. It has no Display attribute, so a lookup of its label finds
        /// none, unlike every other member.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The Login group is the only one built around success, fail and logout. It has no create,
        /// update or view members.
        /// </summary>
        [Display(ResourceType = typeof(ActivityHistory), Name = "LoginTypeSuccessDisplay")]
        LoginTypeSuccess = 1,

        [Display(ResourceType = typeof(ActivityHistory), Name = "LoginTypeFailDisplay")]
        LoginTypeFail = 2,

        [Display(ResourceType = typeof(ActivityHistory), Name = "LoginTypeLogoutDisplay")]
        LoginTypeLogout = 3,

        /// <summary>
        /// Trace and Alarm use End for the closing step, while the entity groups below use Deleted.
        /// </summary>
        [Display(ResourceType = typeof(ActivityHistory), Name = "TraceTypeCreateDisplay")]
        TraceTypeCreate = 4,

        [Display(ResourceType = typeof(ActivityHistory), Name = "TraceTypeUpdateDisplay")]
        TraceTypeUpdate = 5,

        [Display(ResourceType = typeof(ActivityHistory), Name = "TraceTypeEndDisplay")]
        TraceTypeEnd = 6,

        /// <summary>
        /// Alarm is the only group here with both a single-item Viewed member (17) and a ListViewed
        /// member (18).
        /// </summary>
        [Display(ResourceType = typeof(ActivityHistory), Name = "AlarmTypeCreateDisplay")]
        AlarmTypeCreate = 7,

        [Display(ResourceType = typeof(ActivityHistory), Name = "AlarmTypeUpdateDisplay")]
        AlarmTypeUpdate = 8,

        [Display(ResourceType = typeof(ActivityHistory), Name = "AlarmTypeEndDisplay")]
        AlarmTypeEnd = 9,

        /// <summary>
        /// User subtypes are scattered across the numbers: 10 to 12, 19 and 20, then 40 and 41. A
        /// range test such as 10 to 12 would miss the viewed, disabled and enabled entries.
        /// </summary>
        [Display(ResourceType = typeof(ActivityHistory), Name = "UserTypeCreatedDisplay")]
        UserTypeCreated = 10,

        [Display(ResourceType = typeof(ActivityHistory), Name = "UserTypeUpdatedDisplay")]
        UserTypeUpdated = 11,

        [Display(ResourceType = typeof(ActivityHistory), Name = "UserTypeDeletedDisplay")]
        UserTypeDeleted = 12,

        [Display(ResourceType = typeof(ActivityHistory), Name = "CarrierTypeCreatedDisplay")]
        CarrierTypeCreated = 13,

        [Display(ResourceType = typeof(ActivityHistory), Name = "CarrierTypeUpdatedDisplay")]
        CarrierTypeUpdated = 14,

        [Display(ResourceType = typeof(ActivityHistory), Name = "CarrierTypeDeletedDisplay")]
        CarrierTypeDeleted = 15,

        /// <summary>
        /// The viewed entries (16 to 22) were numbered after all the create, update and delete
        /// entries. They sit apart from their groups' other members.
        /// </summary>
        [Display(ResourceType = typeof(ActivityHistory), Name = "TraceTypeViewedDisplay")]
        TraceTypeViewed = 16,

        [Display(ResourceType = typeof(ActivityHistory), Name = "AlarmTypeViewedDisplay")]
        AlarmTypeViewed = 17,

        [Display(ResourceType = typeof(ActivityHistory), Name = "AlarmTypeListViewedDisplay")]
        AlarmTypeListViewed = 18,

        [Display(ResourceType = typeof(ActivityHistory), Name = "UserTypeViewedDisplay")]
        UserTypeViewed = 19,

        [Display(ResourceType = typeof(ActivityHistory), Name = "UserTypeListViewedDisplay")]
        UserTypeListViewed = 20,

        [Display(ResourceType = typeof(ActivityHistory), Name = "CarrierTypeViewedDisplay")]
        CarrierTypeViewed = 21,

        [Display(ResourceType = typeof(ActivityHistory), Name = "CarrierTypeListViewedDisplay")]
        CarrierTypeListViewed = 22,

        /// <summary>
        /// Department, Operation and Customer each have four members: created, updated, deleted and
        /// viewed. None of them has a list-viewed member.
        /// </summary>
        [Display(ResourceType = typeof(ActivityHistory), Name = "DepartmentTypeCreatedDisplay")]
        DepartmentTypeCreated = 23,

        [Display(ResourceType = typeof(ActivityHistory), Name = "DepartmentTypeUpdatedDisplay")]
        DepartmentTypeUpdated = 24,

        [Display(ResourceType = typeof(ActivityHistory), Name = "DepartmentTypeDeletedDisplay")]
        DepartmentTypeDeleted = 25,

        [Display(ResourceType = typeof(ActivityHistory), Name = "DepartmentTypeViewedDisplay")]
        DepartmentTypeViewed = 26,

        [Display(ResourceType = typeof(ActivityHistory), Name = "OperationTypeCreatedDisplay")]
        OperationTypeCreated = 27,

        [Display(ResourceType = typeof(ActivityHistory), Name = "OperationTypeUpdatedDisplay")]
        OperationTypeUpdated = 28,

        [Display(ResourceType = typeof(ActivityHistory), Name = "OperationTypeDeletedDisplay")]
        OperationTypeDeleted = 29,

        [Display(ResourceType = typeof(ActivityHistory), Name = "OperationTypeViewedDisplay")]
        OperationTypeViewed = 30,

        [Display(ResourceType = typeof(ActivityHistory), Name = "CustomerTypeCreatedDisplay")]
        CustomerTypeCreated = 31,

        [Display(ResourceType = typeof(ActivityHistory), Name = "CustomerTypeUpdatedDisplay")]
        CustomerTypeUpdated = 32,

        [Display(ResourceType = typeof(ActivityHistory), Name = "CustomerTypeDeletedDisplay")]
        CustomerTypeDeleted = 33,

        [Display(ResourceType = typeof(ActivityHistory), Name = "CustomerTypeViewedDisplay")]
        CustomerTypeViewed = 34,

        /// <summary>
        /// Device is the last group to get a list-viewed member, at 39.
        /// </summary>
        [Display(ResourceType = typeof(ActivityHistory), Name = "DeviceTypeCreatedDisplay")]
        DeviceTypeCreated = 35,

        [Display(ResourceType = typeof(ActivityHistory), Name = "DeviceTypeUpdatedDisplay")]
        DeviceTypeUpdated = 36,

        [Display(ResourceType = typeof(ActivityHistory), Name = "DeviceTypeDeletedDisplay")]
        DeviceTypeDeleted = 37,

        [Display(ResourceType = typeof(ActivityHistory), Name = "DeviceTypeViewedDisplay")]
        DeviceTypeViewed = 38,

        [Display(ResourceType = typeof(ActivityHistory), Name = "DeviceTypeListViewedDisplay")]
        DeviceTypeListViewed = 39,

        /// <summary>
        /// Only the User and Carrier groups have disable and enable members. They follow Device
        /// numerically, at 40 to 43.
        /// </summary>
        [Display(ResourceType = typeof(ActivityHistory), Name = "UserTypeDisabledDisplay")]
        UserTypeDisabled = 40,

        [Display(ResourceType = typeof(ActivityHistory), Name = "UserTypeEnabledDisplay")]
        UserTypeEnabled = 41,

        [Display(ResourceType = typeof(ActivityHistory), Name = "CarrierTypeDisabledDisplay")]
        CarrierTypeDisabled = 42,

        [Display(ResourceType = typeof(ActivityHistory), Name = "CarrierTypeEnabledDisplay")]
        CarrierTypeEnabled = 43,
    }

}
