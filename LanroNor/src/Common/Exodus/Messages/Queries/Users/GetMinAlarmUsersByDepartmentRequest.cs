/*
 * Paged query like GetAlarmUsersByDepartmentRequest, but it returns the smaller UserMinDTO rows
 * for one department.
 */
using LanroNor.Common.DTO;

namespace LanroNor.Common.Exodus.Messages.Queries.Users
{
    public class GetMinAlarmUsersByDepartmentRequest : GetPagedListRequest<UserMinDTO, GetPagedListResponse<UserMinDTO>>
    {
        public int DepartmentId { get; }

        public GetMinAlarmUsersByDepartmentRequest(int departmentId)
        {
            DepartmentId = departmentId;
        }
    }
}
