/*
 * Settable query for alarm history between two dates. It can be narrowed by department, carrier
 * and alarm type, has paging inputs, and returns a paged list of AlarmDTO.
 */
using System;
using LanroNor.Common.DTO;

namespace LanroNor.Common.Exodus.Messages.Queries.Alarms
{
    public class GetAlarmsHistoryRequest : Request<GetPagedListResponse<AlarmDTO>>
    {
        public int? SearchDepartmentId { get; set; }
        public int? SearchCarrierId { get; set; }
        public int? SearchAlarmType { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public int PageNumber { get; set; }
        public int PageRowCount { get; set; }
        public bool PagingEnabled { get; set; }
    }
}
