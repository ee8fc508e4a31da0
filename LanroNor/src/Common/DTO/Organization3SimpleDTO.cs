/*
 * Reduced Organization3 node in the simple customer tree, with lower-level flags and
 * Organization4SimpleDTO children.
 */
using Elicit.Common.Portable.Model;
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    public class Organization3SimpleDTO : OrganizationBaseDTO
    {
        public bool HasOrganization4 { get; set; }

        public bool HasDepartment { get; set; }

        public List<Organization4SimpleDTO> Organization4s { get; set; } = new List<Organization4SimpleDTO>();
    }
}
