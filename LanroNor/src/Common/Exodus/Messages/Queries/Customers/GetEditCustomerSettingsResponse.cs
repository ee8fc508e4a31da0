/*
 * Reply carrying the editable settings DTO for one customer.
 */
using LanroNor.Common.DTO;

namespace LanroNor.Common.Exodus.Messages.Queries.Customers
{
    public class GetEditCustomerSettingsResponse : Response
    {
        public EditCustomerSettingsDTO EditCustomerSettingsDto { get; set; }
    }
}
