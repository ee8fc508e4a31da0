/*
 * Holds the fields of an error report: message, HTTP status code, developer note and further
 * information.
 */
using System.Net;

namespace Elicit.Communication.DTO
{
    public class ApiErrorDTO
    {
        public string ErrorMessage { get; set; }
        public HttpStatusCode ErrorCode { get; set; }
        public string DeveloperMessage { get; set; }
        public string MoreInfo { get; set; }
    }
}
