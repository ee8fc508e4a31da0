/*
 * Generic response envelope that holds a typed Result next to an optional error object.
 */
namespace RendaVan.Domain
{
    public class APIResponseModel<T>
    {
        public T Result { get; set; }

        public APIErrorResultModel Error { get; set; }
    }
}
