/*
 * Full customer record for the customers endpoints. It carries flags for which optional
 * organization levels exist, the nested organization tree starting at Organization1, and lists of
 * addresses, users, action plans and roles that use multifactor. IsLevelVisible turns a tree level
 * into a yes or no using those flags.
 */
using System.Collections.Generic;
using LanroNor.Common.Enumerators;
using Elicit.Common.Portable.Model;

namespace LanroNor.Common.DTO
{
    /// <summary>
    /// The attribute gives both a plain and a paged address for this type; GetEndpointUrl in
    /// OutGoingMessageExtensions reads the Url value of such an attribute.
    /// </summary>
    [EndPointUrl(Url = "api/customers/", UrlPaged= "api/customers/paged")]
    public class CustomerDTO : OrganizationBaseDTO
    {
        /// <summary>
        /// HasOrganization1 to HasOrganization4 are the flags read by IsLevelVisible, so a level
        /// counts as visible only while its flag is true.
        /// </summary>
        public bool HasOrganization1 { get; set; }

        public bool HasOrganization2 { get; set; }

        public bool HasOrganization3 { get; set; }

        public bool HasOrganization4 { get; set; }

        public bool HasMultifactor { get; set; }

        public bool HasDepartment { get; set; }

        public List<AddressDTO> Addresses { get; set; } = new List<AddressDTO>();

        public List<Organization1DTO> Organization1s { get; set; } = new List<Organization1DTO>();
        
        /// <summary>
        /// Unlike most lists here, VisibleLevels has no initializer and is null after construction.
        /// </summary>
        public List<string> VisibleLevels { get; set; }

        public List<OrganizationLevelDTO> OrganizationLevels { get; set; } = new List<OrganizationLevelDTO>();

        /// <summary>
        /// Also left null by default.
        /// </summary>
        public List<BluetoothBeaconDeviceDTO> BluetoothBeaconDevices { get; set; }

        public bool ShowNotations { get; set; }

        public List<UserDTO> Users { get; set; } = new List<UserDTO>();

        public List<ActionPlanDTO> ActionPlans { get; set; } = new List<ActionPlanDTO>();

        public List<RoleDTO> RolesWithMultifactor { get; set; } = new List<RoleDTO>();

        public AlarmForwardEmergencyCenter AlarmForwardEmergencyCenter { get; set; }

        public Package Package { get; set; }

        public Features Features { get; set; }

        /// <summary>
        /// Customer and Department are always visible; Organization1 to Organization4 return their
        /// HasOrganization flag, so with HasOrganization2 false, Organization2 gives false. Any
        /// value not listed falls through to false.
        /// </summary>
        public bool IsLevelVisible(OrganizationTreeLevel level)
        {
            switch(level)
            {
                case OrganizationTreeLevel.Customer:
                    return true;
                case OrganizationTreeLevel.Department:
                    return true;
                case OrganizationTreeLevel.Organization1:
                    return HasOrganization1;
                case OrganizationTreeLevel.Organization2:
                    return HasOrganization2;
                case OrganizationTreeLevel.Organization3:
                    return HasOrganization3;
                case OrganizationTreeLevel.Organization4:
                    return HasOrganization4;
            }
            return false;
        }

        public int PositionsHoursVisible { get; set; }
    
        public int ClearPositionsAfterDays { get; set; }
    }
}
