/*
 * Organization base plus a deletability flag and a user-role list that starts empty.
 */
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    public class DepartmentSimpleDTO : OrganizationBaseDTO
    {
        public bool CanDelete { get; set; }
        public List<UserRoleDTO> UserRoles { get; set; } = new List<UserRoleDTO>();
    }
}
