/*
 * Reply with a department DTO, its unprocessed alarms and its carriers; none of the three has a
 * default value.
 */
using System.Collections.Generic;
using LanroNor.Common.DTO;

namespace LanroNor.Common.Exodus.Messages.Queries.Traces
{
    public class GetTraceOverviewDetailsByDepartmentIdResponse : Response
    {
        public DepartmentDTO Department { get; set; }
        public List<AlarmDTO> UnprocessedAlarms { get; set; }
        public List<CarrierDTO> DepartmentCarriers { get; set; }
    }
}
