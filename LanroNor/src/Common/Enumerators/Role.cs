/*
 * User roles, each labelled from the Role resource. Most roles also name a Description key ending
 * in Page.
 */
using LanroNor.Common.Resources;
using System.ComponentModel.DataAnnotations;

namespace LanroNor.Common.Enumerators
{
    /// <summary>
    /// Values start at 1, so default(Role) is 0 and matches no member.
    /// </summary>
    public enum Role
    {
        /// <summary>
        /// Resources.Role is written out in full because the enum is itself named Role, and a bare
        /// Role here would resolve to the enum rather than the resource class.
        /// </summary>
        [Display(ResourceType = typeof(Resources.Role), Name = "SystemAdmin", Description = "SystemAdminPage")]
        SystemAdmin = 1,

        [Display(ResourceType = typeof(Resources.Role), Name = "CustomerAdmin", Description = "CustomerAdminPage")]
        CustomerAdmin = 2,

        /// <summary>
        /// Org2OperationsAdmin and Guest set no Description key, unlike the other roles.
        /// </summary>
        [Display(ResourceType = typeof(Resources.Role), Name = "Org2OperationsAdmin")]
        Org2OperationsAdmin = 3,

        [Display(ResourceType = typeof(Resources.Role), Name = "DepartmentAdmin", Description = "DepartmentAdminPage")]
        DepartmentAdmin = 4,

        [Display(ResourceType = typeof(Resources.Role), Name = "AlarmRecipient", Description = "AlarmRecipientPage")]
        AlarmRecipient = 5,

        [Display(ResourceType = typeof(Resources.Role), Name = "CarrierRelative", Description = "CarrierRelativePage")]
        CarrierRelative = 6,

        [Display(ResourceType = typeof(Resources.Role), Name = "InformationOwner", Description = "InformationOwnerPage")]
        InformationOwner = 7,

        [Display(ResourceType = typeof(Resources.Role), Name = "Guest")]
        Guest = 8,

        [Display(ResourceType = typeof(Resources.Role), Name = "AlarmOperator", Description = "AlarmOperatorPage")]
        AlarmOperator = 9,

        [Display(ResourceType = typeof(Resources.Role), Name = "AlarmTechnician", Description = "AlarmTechnicianPage")]
        AlarmTechnician = 10,

        [Display(ResourceType = typeof(Resources.Role), Name = "SupportStaff", Description = "SupportStaffPage")]
        SupportStaff = 11
    }
}
