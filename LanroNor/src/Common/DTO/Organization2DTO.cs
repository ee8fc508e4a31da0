/*
 * Second organization level, pointing up to its Organization1 parent and customer and down to
 * Organization3 children, with lower-level flags, addresses and the user roles granted at this
 * level.
 */
using Elicit.Common.Portable.Model;
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "api/customers/organization2s/")]
    public class Organization2DTO : OrganizationBaseDTO
    {
        public bool HasOrganization3 { get; set; }

        public bool HasOrganization4 { get; set; }

        public bool HasDepartment { get; set; }

        public int Organization1Id { get; set; }

        public string Organization1Name { get; set; }

        public string OrganizationLevelName { get; set; }

        public int CustomerId { get; set; }

        public List<AddressDTO> Addresses { get; set; } = new List<AddressDTO>();

        public List<Organization3DTO> Organization3s { get; set; } = new List<Organization3DTO>();

        /// <summary>
        /// UserRoleDTO can point at this level through its Organization2Id.
        /// </summary>
        public List<UserRoleDTO> UserRoles { get; set; } = new List<UserRoleDTO>();
    }
}
