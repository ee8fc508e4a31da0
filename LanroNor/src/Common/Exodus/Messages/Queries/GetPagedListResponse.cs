/*
 * Holds one page of rows with its totals, plus the PagedListFilter type that paged requests use. A
 * filter can nest child filters and can mark itself as composite.
 */
using System.Collections.Generic;

namespace LanroNor.Common.Exodus.Messages.Queries
{
    public class GetPagedListResponse<TData> : Response
    {
        /// <summary>
        /// Records starts as an empty list, so a reply that was never filled enumerates as empty
        /// rather than null.
        /// </summary>
        public IEnumerable<TData> Records { get; set; } = new List<TData>();
        public int TotalRecords { get; set; }
        public int CurrentPage { get; set; }
        public int TotalPages { get; set; }
    }

    //PAGED LIST FILTERS

    public class PagedListFilter
    {
        public List<PagedListFilter> Filters { get; set; } = new List<PagedListFilter>();
        public string PropertyName { get; set; }
        public PagedListParamOperator Operator { get; set; }
        public PagedListParamLogicalOperator LogicalOperator { get; set; }
        public object Value { get; set; }
        public bool IsComposite { get; set; }
        public bool FilterOnNotMapped { get; set; }
    }
}
