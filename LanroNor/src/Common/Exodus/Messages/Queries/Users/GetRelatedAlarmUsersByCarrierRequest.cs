/*
 * Paged query for the full UserDTO rows of alarm users related to one carrier, keyed by carrier
 * id.
 */
using LanroNor.Common.DTO;

namespace LanroNor.Common.Exodus.Messages.Queries.Users
{
    public class GetRelatedAlarmUsersByCarrierRequest : GetPagedListRequest<UserDTO, GetPagedListResponse<UserDTO>>
    {
        public int CarrierId { get; }

        public GetRelatedAlarmUsersByCarrierRequest(int carrierId)
        {
            CarrierId = carrierId;
        }
    }
}
