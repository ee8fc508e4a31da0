/*
 * Base class for paged list queries. It carries sorting, filters, paging and search text, and ties
 * the response type to a GetPagedListResponse of the same row type.
 */
using System;
using System.Collections.Generic;

namespace LanroNor.Common.Exodus.Messages.Queries
{
    public abstract class GetPagedListRequest<TData, TResponse> : Request<TResponse>
        where TResponse : GetPagedListResponse<TData>
    {
        /// <summary>
        /// True only when SortOrder is non-empty and equals "desc" ignoring case, so "DESC" gives
        /// true while null or "asc" give false.
        /// </summary>
        public bool SortDescending { get { return !string.IsNullOrEmpty(SortOrder) && SortOrder.Equals("desc", StringComparison.CurrentCultureIgnoreCase); } }
        public string SortOrder { get; set; }
        public string SortColumn { get; set; }
        public List<PagedListFilter> Filters { get; set; } = new List<PagedListFilter>();
        public int PageNumber { get; set; }
        public int PageRowCount { get; set; }
        public int TotalRowCount { get; set; }
        public string SearchQuery { get; set; }
        public bool PagingEnabled { get; set; }
    }
}
