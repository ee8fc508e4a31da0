/*
 * Paged query for the CarrierMinDTO rows of one department, with paging and sorting inherited from
 * GetPagedListRequest; ShowDisabledCarriers is false unless the caller passes true.
 */
using LanroNor.Common.DTO;

namespace LanroNor.Common.Exodus.Messages.Queries.Carriers
{
    public class GetMinCarriersByDepartmentRequest : GetPagedListRequest<CarrierMinDTO, GetPagedListResponse<CarrierMinDTO>>
    {
        public int DepartmentId { get; }
        public bool ShowDisabledCarriers { get; }

        public GetMinCarriersByDepartmentRequest(int departmentId, bool showDisabledCarriers = false)
        {
            DepartmentId = departmentId;
            ShowDisabledCarriers = showDisabledCarriers;
        }
    }
}
