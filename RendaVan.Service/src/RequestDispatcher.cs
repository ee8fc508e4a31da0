/*
 * Sends a typed request to a server over HTTP and returns the typed response. Handle wraps the
 * request's full type name and its JSON in an envelope, serializes that envelope as the JSON body,
 * adds the configured headers to the content and posts it to "api/exodus" under the base address.
 * A 401 status becomes an UnauthorizedAccessException, any other non-success status a general
 * Exception carrying the response body, and a success body is deserialized as TResponse. A new
 * HttpClient is created and disposed on every call.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using LanroNor.Common.Exodus;
using Response = LanroNor.Common.Exodus.Response;
using LanroNor.Common.Exodus.Framework;
using System.Text;

namespace RendaVan.Service
{
    public class RequestDispatcher : IRequestDispatcher
    {
        readonly string _baseAddress;
        readonly Dictionary<string, string> _authHeaders;

        public RequestDispatcher(string baseAddress, Dictionary<string, string> authHeaders)
        {
            _baseAddress = baseAddress;
            _authHeaders = authHeaders;
        }

        public async Task<TResponse> Handle<TResponse>(Request<TResponse> request)
            where TResponse : Response
        {
            string requestTypeString = request.GetType().FullName;
            // The request is serialized here and then serialized again as the Payload string
            // inside the envelope, so the body holds JSON nested as a string.
            string requestPayload = JsonConvert.SerializeObject(request);

            StringContent httpContent = new StringContent(JsonConvert.SerializeObject(new ExodusProtocolMessage { TypeFullName = requestTypeString, Payload = requestPayload }), Encoding.UTF8, "application/json");

            //put auth headers on the message
            AddAuthHeaders(httpContent);

            using (var httpClient = new HttpClient{ BaseAddress = new Uri(_baseAddress) })
            {
                var httpResponse = await httpClient.PostAsync("api/exodus", httpContent);

                var stringResponse = await httpResponse.Content.ReadAsStringAsync();

                // Unauthorized is tested before the general success check so that a 401 gets its
                // own exception type.
                if (httpResponse.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                    throw new UnauthorizedAccessException("RequestDispatcher::Handle failed on the server. " + stringResponse);
                }
                else if (!httpResponse.IsSuccessStatusCode)
                {
                    throw new Exception("RequestDispatcher::Handle failed on the server. " + stringResponse);
                }

                return JsonConvert.DeserializeObject<TResponse>(stringResponse);
            }
        }

        void AddAuthHeaders(HttpContent httpContent)
        {
            // A null or empty header map leaves the content with only its JSON content type.
            if (_authHeaders == null || _authHeaders.Count == 0)
            {
                return;
            }

            foreach (var kvp in _authHeaders)
            {
                // Headers are added to the content, not the client, so they go out with this one
                // body.
                httpContent.Headers.Add(kvp.Key, kvp.Value);
            }
        }
    }
}
