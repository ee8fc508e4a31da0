/*
 * One page of records with the page number, the total page count and the total record count.
 */
namespace RendaVan.Domain.Model
{
    using System.Collections.Generic;

    public class PagedListContainer<T>
    {
        public int CurrentPage { get; set; }
        /// <summary>
        /// Typed as object, so any value can be stored here and callers must cast to use it.
        /// </summary>
        public object Re { get; set; }
        public IEnumerable<T> Records { get; set; }
        public int TotalPages { get; set; }
        public int TotalRecords { get; set; }
    }
}
