/*
 * Flattens an activity history entry for reporting: actor and target as an id plus a display
 * string, the action with its type and subtype, the old and new values as text, and the date. The
 * attribute lists a plain and a paged route.
 */
using Elicit.Common.Portable.Model;
using LanroNor.Common.Enumerators;
using System;

namespace LanroNor.Common.DTO
{
    [EndPointUrl(Url = "/api/activityhistoryreport",
        UrlPaged = "api/activityhistoryreport/paged"
    )]
    public class ActivityHistoryReportDTO
    {
        public int Id { get; set; }
        public int ActionById { get; set; }
        public string ActionBy { get; set; }
        public string Action { get; set; }
        public ActivityHistoryActionType ActionType { get; set; }
        public ActivityHistoryActionSubType ActionSubType { get; set; }
        public int ActionOnId { get; set; }
        public string ActionOn { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
        public DateTime Date { get; set; }
    }
}
