/*
 * Paged query for the UserDTO rows of one department, keyed by department id, with paging from the
 * base class.
 */
using LanroNor.Common.DTO;

namespace LanroNor.Common.Exodus.Messages.Queries.Users
{
     public class GetUsersByDepartmentRequest: GetPagedListRequest<UserDTO, GetPagedListResponse<UserDTO>>
    {
        public int DepartmentId { get; }

        public GetUsersByDepartmentRequest(int departmentId)
        {
            DepartmentId = departmentId;
        }
    }
}
