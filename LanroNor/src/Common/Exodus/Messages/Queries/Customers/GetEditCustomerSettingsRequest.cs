/*
 * Query that loads a customer's editable settings by customer id, answered by
 * GetEditCustomerSettingsResponse.
 */
namespace LanroNor.Common.Exodus.Messages.Queries.Customers
{
    public class GetEditCustomerSettingsRequest : Request<GetEditCustomerSettingsResponse>
    {
        public int CustomerId { get; }

        public GetEditCustomerSettingsRequest(int customerId)
        {
            CustomerId = customerId;
        }
    }
}
