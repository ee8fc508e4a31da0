/*
 * First organization level under a customer, with its customer reference, flags for which lower
 * levels exist, its own level name, addresses and the nested Organization2 list that continues the
 * tree.
 */
using Elicit.Common.Portable.Model;
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "api/customers/organization1s/")]
    public class Organization1DTO : OrganizationBaseDTO
    {
        public int CustomerId { get; set; }

        public string CustomerName { get; set; }

        public bool HasOrganization2 { get; set; }

        public bool HasOrganization3 { get; set; }

        public bool HasOrganization4 { get; set; }

        public bool HasDepartment { get; set; }

        public string OrganizationLevelName { get; set; }

        public List<AddressDTO> Addresses { get; set; } = new List<AddressDTO>();

        public List<Organization2DTO> Organization2s { get; set; } = new List<Organization2DTO>();
    }
}
