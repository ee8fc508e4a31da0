/*
 * Holds one alarm query's optional filters (user, customer, department, processed state and
 * notification kind), a free-text search, a sort column and order, and paging values, plus a
 * settable TotalRowCount; it has no behaviour of its own.
 */
namespace LanroNor.Common.Helpers
{
    /// <summary>
    /// Search, paging and sorting criteria for alarm queries.
    /// </summary>
    public class AlarmSearchParameters
    {
        public int? UserId { get; set; }
        public int? CustomerId { get; set; }
        public int? DepartmentId { get; set; }
        public bool? Processed { get; set; }
        public bool? IsNotification { get; set; }
        public int PageNumber { get; set; }
        public int PageRowCount { get; set; }
        public bool PagingEnabled { get; set; }
        public string SearchQuery { get; set; }
        public string SortColumn { get; set; }
        public string SortOrder { get; set; }
        public int TotalRowCount { get; set; }
    }
}
