/*
 * Query for one customer as an id-name pair; the id is nullable and is stored without a check.
 */
namespace LanroNor.Common.Exodus.Messages.Queries.Customers
{
    public class GetCustomerByIdToSelectListRequest : Request<GetCustomerByIdToSelectListResponse>
    {
        public int? CustomerId { get; }

        public GetCustomerByIdToSelectListRequest(int? customerId)
        {
            CustomerId = customerId;
        }
    }
}
