/*
 * Settable set of log search inputs: message text, an optional date, a cleared flag and a level.
 * It also has paging and sorting fields named like those of GetPagedListRequest, but it does not
 * derive from that class.
 */
using System;
using LanroNor.Common.Enumerators;

namespace LanroNor.Common.Extensions
{
    public class LogSearchParameters
    {
        public string Message { get; set; }
        public DateTime? Date { get; set; }
        public bool Cleared { get; set; }
        public LogLevel LogLevel { get; set; }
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
