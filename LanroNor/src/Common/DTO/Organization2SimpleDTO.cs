/*
 * Reduced Organization2 node for the simple customer tree, holding only the lower-level flags and
 * its Organization3SimpleDTO children.
 */
using Elicit.Common.Portable.Model;
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    public class Organization2SimpleDTO : OrganizationBaseDTO
    {
        public bool HasOrganization3 { get; set; }

        public bool HasOrganization4 { get; set; }

        public bool HasDepartment { get; set; }

        public List<Organization3SimpleDTO> Organization3s { get; set; } = new List<Organization3SimpleDTO>();
    }
}
