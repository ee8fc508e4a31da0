/*
 * Query for one department's trace overview, answered with the department, its unprocessed alarms
 * and its carriers.
 */
namespace LanroNor.Common.Exodus.Messages.Queries.Traces
{
    public class GetTraceOverviewDetailsByDepartmentIdRequest : Request<GetTraceOverviewDetailsByDepartmentIdResponse>
    {
        public int DepartmentId { get; }

        public GetTraceOverviewDetailsByDepartmentIdRequest(int departmentId)
        {
            DepartmentId = departmentId;
        }
    }
}
