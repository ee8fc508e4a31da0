/*
 * Error payload with a message and a code, both plain strings.
 */
namespace RendaVan.Domain
{
    public class APIErrorResultModel
    {
        public string ErrorMessage { get; set; }

        public string ErrorCode { get; set; }
    }
}
