/*
 * Third organization level, linked up to its Organization2 parent and customer and down to
 * Organization4 children, with flags for whether Organization4 and department levels exist below
 * it.
 */
using Elicit.Common.Portable.Model;
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "api/customers/organization3s/")]
    public class Organization3DTO : OrganizationBaseDTO
    {
        public bool HasOrganization4 { get; set; }

        public bool HasDepartment { get; set; }

        public int Organization2Id { get; set; }

        public string Organization2Name { get; set; }

        public string OrganizationLevelName { get; set; }

        public int CustomerId { get; set; }

        public List<AddressDTO> Addresses { get; set; } = new List<AddressDTO>();

        public List<Organization4DTO> Organization4s { get; set; } = new List<Organization4DTO>();
    }
}
