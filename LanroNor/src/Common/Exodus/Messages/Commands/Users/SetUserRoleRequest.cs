/*
 * Command assigning one role to a user. The department and Organisation2 id lists start empty and
 * have no setters, so callers fill them by adding items.
 */
using System.Collections.Generic;

namespace LanroNor.Common.Exodus.Messages.Commands.Users
{
    public class SetUserRoleRequest : Request<OkResponse>
    {
        public int UserId { get; }
        public int RoleId { get; }
        public List<int> DepartmentIds { get; } = new List<int>();
        public List<int> Organisation2Ids { get; } = new List<int>();

        public SetUserRoleRequest(int userId, int roleId)
        {
            UserId = userId;
            RoleId = roleId;
        }
    }
}
