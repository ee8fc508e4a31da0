/*
 * Query for one carrier's CarrierMinDTO by id, returned in the Data of a DataResponse.
 */
using LanroNor.Common.DTO;

namespace LanroNor.Common.Exodus.Messages.Queries.Carriers
{
    public class GetMinCarrierRequest : Request<DataResponse<CarrierMinDTO>>
    {
        public int CarrierId { get; }

        public GetMinCarrierRequest(int carrierId)
        {
            CarrierId = carrierId;
        }
    }
}
