/*
 * Lighter customer shape for the same customers endpoints, holding addresses, users and a tree
 * built from the Simple organization types instead of the full ones.
 */
using System.Collections.Generic;
using LanroNor.Common.Enumerators;
using Elicit.Common.Portable.Model;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url ="api/customers", UrlPaged = "api/customers/paged")]
    public class CustomerSimpleDTO : OrganizationBaseDTO
    {
        public List<AddressDTO> Addresses { get; set; } = new List<AddressDTO>();

        public List<Organization1SimpleDTO> Organization1s { get; set; } = new List<Organization1SimpleDTO>();

        public List<UserDTO> Users { get; set; } = new List<UserDTO>();
    }
}
