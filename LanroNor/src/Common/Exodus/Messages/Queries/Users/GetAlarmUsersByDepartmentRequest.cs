/*
 * Paged query for the full UserDTO rows of one department's alarm users, with paging and sorting
 * from the base class.
 */
using LanroNor.Common.DTO;

namespace LanroNor.Common.Exodus.Messages.Queries.Users
{
    public class GetAlarmUsersByDepartmentRequest : GetPagedListRequest<UserDTO, GetPagedListResponse<UserDTO>>
    {
        public int DepartmentId { get; }

        public GetAlarmUsersByDepartmentRequest(int departmentId)
        {
            DepartmentId = departmentId;
        }
    }
}
