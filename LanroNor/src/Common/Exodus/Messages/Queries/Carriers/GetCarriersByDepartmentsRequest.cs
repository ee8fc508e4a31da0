/*
 * Paged carrier query over several departments that returns CarrierExodusDTO rows. The department
 * list and the disabled-carrier switch are fixed in the constructor; paging, sorting and filters
 * come from the base class.
 */
using System.Collections.Generic;
using LanroNor.Common.DTO;
using LanroNor.Common.Exodus.DTO;

namespace LanroNor.Common.Exodus.Messages.Queries.Carriers
{
    public class GetCarriersByDepartmentsRequest : GetPagedListRequest<CarrierExodusDTO, GetPagedListResponse<CarrierExodusDTO>>
    {
        public List<int> DepartmentIds { get; }
        public bool ShowDisabledCarriers { get; }

        public GetCarriersByDepartmentsRequest(List<int> departmentIds, bool showDisabledCarriers)
        {
            DepartmentIds = departmentIds;
            ShowDisabledCarriers = showDisabledCarriers;
        }
    }
}
