/*
 * Query settings for paging, sorting and searching a list.
 */
namespace RendaVan.Domain.Model
{
    using System;

    public class PagedListParams
    {
        /// <summary>
        /// True only when SortOrder equals "desc" ignoring case under the current culture: "DESC"
        /// gives true, while "descending", null or empty give false.
        /// </summary>
        public bool SortDescending
        {
            get { return !string.IsNullOrEmpty(this.SortOrder) && this.SortOrder.Equals("desc", StringComparison.CurrentCultureIgnoreCase); }
        }

        public string SortOrder { get; set; }

        public string SortColumn { get; set; }

        public int PageNumber { get; set; }

        public int PageRowCount { get; set; }

        public int TotalRowCount { get; set; }

        public string SearchQuery { get; set; }

        public bool PagingEnabled { get; set; }
    }
}
