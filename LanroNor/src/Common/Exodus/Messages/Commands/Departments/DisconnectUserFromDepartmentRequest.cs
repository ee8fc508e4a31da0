/*
 * Command naming a user and a department to unlink, both by id; the reply is an OkResponse.
 */
namespace LanroNor.Common.Exodus.Messages.Commands.Departments
{
    public class DisconnectUserFromDepartmentRequest : Request<OkResponse>
    {
        public int UserId { get; }
        public int DepartmentId { get; }

        public DisconnectUserFromDepartmentRequest(int userId, int departmentId)
        {
            UserId = userId;
            DepartmentId = departmentId;
        }
    }
}
