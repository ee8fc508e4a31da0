/*
 * Organization level directly above departments, linked to its Organization3 parent and customer
 * and holding the full DepartmentDTO list, which closes the customer tree.
 */
using Elicit.Common.Portable.Model;
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "api/customers/organization4s/")]
    public class Organization4DTO : OrganizationBaseDTO
    {
        public bool HasDepartment { get; set; }

        public int Organization3Id { get; set; }

        public string Organization3Name { get; set; }

        public string OrganizationLevelName { get; set; }

        public int CustomerId { get; set; } 

        public List<AddressDTO> Addresses { get; set; } = new List<AddressDTO>();

        public List<DepartmentDTO> Departments { get; set; } = new List<DepartmentDTO>();
    }
}
