/*
 * Reduced form of Organization1DTO used in CustomerSimpleDTO, keeping only level flags and the
 * nested Organization2SimpleDTO list, with no endpoint attribute.
 */
using Elicit.Common.Portable.Model;
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    public class Organization1SimpleDTO : OrganizationBaseDTO
    {
        public bool HasOrganization2 { get; set; }

        public bool HasOrganization3 { get; set; }

        public bool HasOrganization4 { get; set; }

        public bool HasDepartment { get; set; }

        public List<Organization2SimpleDTO> Organization2s { get; set; } = new List<Organization2SimpleDTO>();
    }
}
