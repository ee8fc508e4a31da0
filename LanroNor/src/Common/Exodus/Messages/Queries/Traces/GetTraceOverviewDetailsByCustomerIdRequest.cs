/*
 * Query for a customer's trace overview, answered with its unprocessed alarms and its carriers.
 */
namespace LanroNor.Common.Exodus.Messages.Queries.Traces
{
    public class GetTraceOverviewDetailsByCustomerIdRequest : Request<GetTraceOverviewDetailsByCustomerIdResponse>
    {
        public int CustomerId { get; }

        public GetTraceOverviewDetailsByCustomerIdRequest(int customerId)
        {
            CustomerId = customerId;
        }
    }
}
