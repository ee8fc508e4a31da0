/*
 * Query for a customer's addresses by customer id, answered by GetAddressesByCustomerIdResponse.
 */
namespace LanroNor.Common.Exodus.Messages.Queries.Addresses
{
    public class GetAddressesByCustomerIdRequest : Request<GetAddressesByCustomerIdResponse>
    {
        public int CustomerId { get; }

        public GetAddressesByCustomerIdRequest(int customerId)
        {
            CustomerId = customerId;
        }
    }
}
