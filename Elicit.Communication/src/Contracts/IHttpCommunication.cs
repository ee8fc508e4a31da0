/*
 * Declares HTTP operations against endpoints relative to a base address, each in async and
 * blocking forms. Methods returning HttpResponse<T> give a status, a message text and a
 * deserialized body. The Simple methods hand back the HttpResponseMessage as received, for the
 * caller to check and read. Most members take a header dictionary meant for that one call; the
 * endpoint-only overloads take none.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Elicit.Communication.Contracts
{
    public interface IHttpCommunication
    {
        /// <summary>
        /// The bool result reports whether deleting the item with this id under the endpoint
        /// succeeded.
        /// </summary>
        Task<HttpResponse<bool>> DeleteAsync(int id, Dictionary<string, string> headers, string endpoint);
        Task<System.Net.Http.HttpResponseMessage> DeleteSimpleAsync(int id, Dictionary<string, string> headers, string endpoint);

        /// <summary>
        /// The endpoint-only overloads send no query string and no extra headers.
        /// </summary>
        Task<HttpResponse<T>> GetAsync<T>(string endpoint = "") where T : new();
        Task<System.Net.Http.HttpResponseMessage> GetSimpleAsync(string endpoint = "");
        Task<HttpResponse<T>> GetAsync<T>(Dictionary<string, string> queryParams, Dictionary<string, string> headers, string endpoint = "") where T : new();
        Task<System.Net.Http.HttpResponseMessage> GetSimpleAsync(Dictionary<string, string> queryParams, Dictionary<string, string> headers, string endpoint = "");
        Task<HttpResponse<T>> GetByIdAsync<T>(int id, Dictionary<string, string> headers, string endpoint = "") where T : new();
        Task<System.Net.Http.HttpResponseMessage> GetByIdSimpleAsync(int id, Dictionary<string, string> headers, string endpoint = "");
        Task<HttpResponse<T>> PostAsync<T>(T body, Dictionary<string, string> headers, string endpoint = "") where T : new();
        Task<System.Net.Http.HttpResponseMessage> PostSimpleAsync<T>(T body, Dictionary<string, string> headers, string endpoint = "") where T : new();
        /// <summary>
        /// The reply is read as TResult, so the request and reply shapes may differ; the one-type
        /// PostAsync expects both in the shape of T.
        /// </summary>
        Task<HttpResponse<TResult>> PostAsync<T, TResult>(T body, Dictionary<string, string> headers, string endpoint = "") where T : new() where TResult : new();
        Task<HttpResponse<T>> PutAsync<T>(T body, Dictionary<string, string> headers, string endpoint = "") where T : new();
        Task<System.Net.Http.HttpResponseMessage> PutSimpleAsync<T>(T body, Dictionary<string, string> headers, string endpoint = "") where T : new();


        /// <summary>
        /// Blocking counterparts of the async members above, with the same parameters and results.
        /// </summary>
        HttpResponse<T> Get<T>(string endpoint = "") where T : new();
        System.Net.Http.HttpResponseMessage GetSimple(string endpoint = "");
        HttpResponse<T> Get<T>(Dictionary<string, string> queryParams, Dictionary<string, string> headers, string endpoint = "") where T : new();
        System.Net.Http.HttpResponseMessage GetSimple(Dictionary<string, string> queryParams, Dictionary<string, string> headers, string endpoint = "");
        HttpResponse<T> GetById<T>(int id, Dictionary<string, string> headers, string endpoint = "") where T : new();
        System.Net.Http.HttpResponseMessage GetByIdSimple(int id, Dictionary<string, string> headers, string endpoint = "");
        HttpResponse<T> Post<T>(T body, Dictionary<string, string> headers, string endpoint = "") where T : new();
        System.Net.Http.HttpResponseMessage PostSimple<T>(T body, Dictionary<string, string> headers, string endpoint = "") where T : new();
        HttpResponse<T> Put<T>(T body, Dictionary<string, string> headers, string endpoint = "") where T : new();
        System.Net.Http.HttpResponseMessage PutSimple<T>(T body, Dictionary<string, string> headers, string endpoint = "") where T : new();
        HttpResponse<TResult> Post<T, TResult>(T body, Dictionary<string, string> headers, string endpoint = "") where T : new() where TResult : new();
        

    }
}
