/*
 * Names the role recorded for an activity-history action, with each member's label read from a
 * resource class through its Display attribute. Members 1 to 11 take their text from the Role
 * resources. Unknown and Carrier take theirs from the ActivityHistory resources instead. Casting
 * an integer outside the listed values, such as 12, gives an unnamed value with no attribute and
 * so no label.
 */
using LanroNor.Common.Resources;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Common.Enumerators
{
    public enum ActivityHistoryActionRole
    {
        /// <summary>
        /// The default value 0 falls here. Its label key is UnknownRole in ActivityHistory, not a
        /// key in Role.
        /// </summary>
        [Display(ResourceType = typeof(ActivityHistory), Name = "UnknownRole")]
        Unknown = 0,

        [Display(ResourceType = typeof(Resources.Role), Name = "SystemAdmin")]
        SystemAdmin = 1,

        [Display(ResourceType = typeof(Resources.Role), Name = "CustomerAdmin")]
        CustomerAdmin = 2,

        [Display(ResourceType = typeof(Resources.Role), Name = "Org2OperationsAdmin")]
        Org2OperationsAdmin = 3,

        [Display(ResourceType = typeof(Resources.Role), Name = "DepartmentAdmin")]
        DepartmentAdmin = 4,

        [Display(ResourceType = typeof(Resources.Role), Name = "AlarmRecipient")]
        AlarmRecipient = 5,

        [Display(ResourceType = typeof(Resources.Role), Name = "CarrierRelative")]
        CarrierRelative = 6,

        [Display(ResourceType = typeof(Resources.Role), Name = "InformationOwner")]
        InformationOwner = 7,

        [Display(ResourceType = typeof(Resources.Role), Name = "Guest")]
        Guest = 8,

        [Display(ResourceType = typeof(Resources.Role), Name = "AlarmOperator")]
        AlarmOperator = 9,

        [Display(ResourceType = typeof(Resources.Role), Name = "AlarmTechnician")]
        AlarmTechnician = 10,

        [Display(ResourceType = typeof(Resources.Role), Name = "SupportStaff")]
        SupportStaff = 11,

        /// <summary>
        /// The value 1001 stands apart from the 0 to 11 run. Its label key, CarrierRole, is looked
        /// up in ActivityHistory rather than Role.
        /// </summary>
        [Display(ResourceType = typeof(ActivityHistory), Name = "CarrierRole")]
        Carrier = 1001,
    }
}
