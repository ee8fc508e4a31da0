/*
 * One role assignment joining a user and a role, scoped to an optional department or Organization2
 * node and optionally limited in time by RoleLimitedTo.
 */
using System;
using Elicit.Common.Portable.Model;

namespace LanroNor.Common.DTO
{
    public class UserRoleDTO : BaseEntityDTO
    {
        public int? DepartmentId { get; set; }

        public DepartmentDTO Department { get; set; }

        public int? Organization2Id { get; set; }

        public Organization2DTO Organization2 { get; set; }

        public int RoleId { get; set; }

        public RoleDTO Role { get; set; }

        public int UserId { get; set; }

        public UserDTO User { get; set; }

        public DateTime? RoleLimitedTo { get; set; }
    }
}
