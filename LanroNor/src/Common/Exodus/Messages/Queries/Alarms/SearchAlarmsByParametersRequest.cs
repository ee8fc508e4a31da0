/*
 * Query wrapping an AlarmSearchParameters object, fixed at construction, that returns a paged list
 * of AlarmDTO.
 */
using LanroNor.Common.DTO;
using LanroNor.Common.Helpers;

namespace LanroNor.Common.Exodus.Messages.Queries.Alarms
{
    public class SearchAlarmsByParametersRequest : Request<GetPagedListResponse<AlarmDTO>>
    {
        public AlarmSearchParameters Parameters { get; }

        public SearchAlarmsByParametersRequest(AlarmSearchParameters parameters)
        {
            Parameters = parameters;
        }
    }
}
