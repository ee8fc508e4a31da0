/*
 * Query for the departments tied to one user, named by the user's id.
 */
namespace LanroNor.Common.Exodus.Messages.Queries.Departments
{
    public class GetDepartmentsByUserIdRequest : Request<GetDepartmentsByUserIdResponse>
    {
        public int UserId { get; }

        public GetDepartmentsByUserIdRequest(int userId)
        {
            UserId = userId;
        }
    }
}
