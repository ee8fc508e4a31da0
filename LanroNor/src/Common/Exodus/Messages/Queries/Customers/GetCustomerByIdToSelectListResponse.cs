/*
 * Reply holding a single customer as an IdNameDto, null until it is set.
 */
using LanroNor.Common.DTO;

namespace LanroNor.Common.Exodus.Messages.Queries.Customers
{
    public class GetCustomerByIdToSelectListResponse : Response
    {
        public IdNameDto Customer { get; set; }
    }
}
