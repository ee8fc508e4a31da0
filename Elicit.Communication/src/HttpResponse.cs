/*
 * Result of a typed call: status code, message text and the deserialized body.
 */
using System.Net;

namespace Elicit.Communication
{
	public class HttpResponse<T>
	{
		public HttpStatusCode Status {get;set;} 
		public T Data {get;set;}
		public string ErrorMessage { get; set; }
	}
}
