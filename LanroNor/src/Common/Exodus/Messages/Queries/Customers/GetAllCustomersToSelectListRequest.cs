/*
 * Query for customers as id-name pairs; the customer id is optional and may be null.
 */
namespace LanroNor.Common.Exodus.Messages.Queries.Customers
{
    public class GetAllCustomersToSelectListRequest : Request<GetAllCustomersToSelectListResponse>
    {
        public int? CustomerId { get; }

        public GetAllCustomersToSelectListRequest(int? customerId)
        {
            CustomerId = customerId;
        }
    }
}
