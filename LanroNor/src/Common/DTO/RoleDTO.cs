/*
 * A named role with its user-role links, which start as an empty list.
 */
using System.Collections.Generic;

namespace LanroNor.Common.DTO
{
    public class RoleDTO : BaseEntityDTO
    {
        public string Name { get; set; }
        public List<UserRoleDTO> UserRoles { get; set; } = new List<UserRoleDTO>();
    }
}
