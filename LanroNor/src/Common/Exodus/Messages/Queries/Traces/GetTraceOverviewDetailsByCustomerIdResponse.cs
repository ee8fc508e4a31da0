/*
 * Reply with a customer's unprocessed alarms and its carriers; both lists stay null until they are
 * set.
 */
using System.Collections.Generic;
using LanroNor.Common.DTO;

namespace LanroNor.Common.Exodus.Messages.Queries.Traces
{
    public class GetTraceOverviewDetailsByCustomerIdResponse : Response
    {
        public List<AlarmDTO> UnprocessedAlarms { get; set; }
        public List<CarrierDTO> Carriers { get; set; }
    }
}
