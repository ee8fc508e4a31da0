/*
 * Command that removes a list of role ids from one user. The list is kept as passed, and the reply
 * is an OkResponse.
 */
using System.Collections.Generic;

namespace LanroNor.Common.Exodus.Messages.Commands.Users
{
    public class DeleteUserRoleRequest : Request<OkResponse>
    {
        public int UserId { get; }

        public List<int> RoleIds { get; }

        public DeleteUserRoleRequest(int userId, List<int> roleIds)
        {
            UserId = userId;
            RoleIds = roleIds;
        }
    }
}
