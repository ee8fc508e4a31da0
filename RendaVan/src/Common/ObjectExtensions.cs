/*
 * Extension that turns a paged result into an observable collection for binding.
 */
namespace RendaVan.Common
{
    using MvvmHelpers;
    using RendaVan.Domain.Model;

    public static class ObjectExtensions
    {
        /// <summary>
        /// Builds a new collection on each call and adds the container's Records through AddRange.
        /// The result holds only the current page of records; CurrentPage, TotalPages and
        /// TotalRecords are not carried over.
        /// </summary>
        public static ObservableRangeCollection<T> ToObservable<T>(this PagedListContainer<T> container)
        {
            var collection = new ObservableRangeCollection<T>();
            collection.AddRange(container.Records);
            return collection;
        }
    }
}
