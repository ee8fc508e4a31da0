/*
 * Parameter objects for activity history. SaveActivityHistoryParameters describes one entry to
 * record: the actor and an optional target, each by id and type, plus the action type, subtype and
 * a Commit flag. ActivityHistorySearchParameters gathers filters on actor, target and action, a
 * date range, paging and sort options, and a total row count.
 */
using System;
using LanroNor.Common.Enumerators;


namespace LanroNor.Common
{
    public class SaveActivityHistoryParameters
    {
        public int ActionById { get; set; }

        /// <summary>
        /// Both target fields are nullable, so an entry can be recorded without a target.
        /// </summary>
        public int? ActionOnId { get; set; }

        /// <summary>
        /// The actor type is User unless the caller sets another value.
        /// </summary>
        public ActivityHistoryObjectType ActionByType { get; set; } = ActivityHistoryObjectType.User;

        public ActivityHistoryObjectType? ActionOnType { get; set; }

        public ActivityHistoryActionType ActionType { get; set; }

        public ActivityHistoryActionSubType ActionSubType { get; set; }

        public bool Commit { get; set; }
    }

    public class ActivityHistorySearchParameters
    {
        public int? ActionByCustomerId { get; set; }

        public int? ActionByDepartmentId { get; set; }

        public string ActionByName { get; set; }

        public int? ActionById { get; set; }

        public ActivityHistoryActionType? ActionByRole { get; set; }

        public string ActionOnName { get; set; }

        public int? ActionOnId { get; set; }

        public ActivityHistoryActionType? ActionType { get; set; }

        public ActivityHistoryActionSubType? ActionSubType { get; set; }

        public DateTime? DateFrom { get; set; }

        public DateTime? DateTo { get; set; }

        public int PageNumber { get; set; }

        public int PageRowCount { get; set; }

        public bool PagingEnabled { get; set; }

        public string SearchQuery { get; set; }

        public string SortColumn { get; set; }

        public bool SortDescending { get; }

        public string SortOrder { get; set; }

        public int TotalRowCount { get; set; }
    }
}
