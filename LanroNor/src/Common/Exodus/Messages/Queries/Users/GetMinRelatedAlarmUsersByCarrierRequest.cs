/*
 * Paged query for the UserMinDTO rows of alarm users related to one carrier, keyed by carrier id.
 */
using LanroNor.Common.DTO;

namespace LanroNor.Common.Exodus.Messages.Queries.Users
{
    public class GetMinRelatedAlarmUsersByCarrierRequest: GetPagedListRequest<UserMinDTO, GetPagedListResponse<UserMinDTO>>
    {
        public int CarrierId { get; }

        public GetMinRelatedAlarmUsersByCarrierRequest(int carrierId)
        {
            CarrierId = carrierId;
        }
    }
}
