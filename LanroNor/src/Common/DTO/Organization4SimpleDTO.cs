/*
 * Simple-tree Organization4 node whose children are DepartmentSimpleDTO items, ending the reduced
 * tree.
 */
using Elicit.Common.Portable.Model;
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    public class Organization4SimpleDTO : OrganizationBaseDTO
    {
        public bool HasDepartment { get; set; }

        public List<DepartmentSimpleDTO> Departments { get; set; } = new List<DepartmentSimpleDTO>();
    }
}
