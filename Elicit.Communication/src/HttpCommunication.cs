/*
 * Sends JSON requests through one HttpClient bound to a base address, in async and blocking forms.
 * Each call stores its header dictionary in an AsyncLocal slot with AddHeaders, starts the
 * request, and clears the slot with RemoveHeaders. CallHeadersHandler sits in the client's
 * pipeline, reads the slot as the request passes through and copies the headers onto that request.
 * Typed methods other than DeleteAsync read the body with Json.NET only on a success status, while
 * the Simple methods return the raw HttpResponseMessage. Query strings come from
 * GetQueryParameters, and id routes come from joining the endpoint and the id.
 */
using Elicit.Communication.Contracts;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Elicit.Communication
{
	/// <summary>
	/// Wraps one HttpClient bound to a base address; per-call headers are kept for the calling
	/// flow and put on that call's own request, so calls on one instance at once keep apart.
	/// </summary>
	public class HttpCommunication : IHttpCommunication
    {
        /// <summary>
        /// Shared by every call; headers set on DefaultRequestHeaders would reach every request
        /// from every caller, so per-call headers travel through _callHeaders instead.
        /// </summary>
        private readonly System.Net.Http.HttpClient _client;
        /// <summary>
        /// Holds the header dictionary for the current logical flow; parallel flows each see their
        /// own value, and a value set inside an async method is not seen by its caller once that
        /// method returns.
        /// </summary>
        private readonly System.Threading.AsyncLocal<Dictionary<string, string>> _callHeaders = new System.Threading.AsyncLocal<Dictionary<string, string>>();
        private HttpCommunication() { }
        /// <summary>
        /// Initiate class to request Data
        /// </summary>
        /// <param name="baseUrl"></param>
        public HttpCommunication(string baseUrl)
        {
            // The handler chain is CallHeadersHandler over a new HttpClientHandler. Relative
            // endpoints resolve against BaseAddress by URI rules, so a base path without a
            // trailing slash loses its last segment. new Uri throws on a null or relative baseUrl.
            _client = new System.Net.Http.HttpClient(new CallHeadersHandler(_callHeaders)) { BaseAddress = new Uri(baseUrl) };
        }




        public async Task<HttpResponse<bool>> DeleteAsync(int id, Dictionary<string, string> headers, string endpoint)
        {
            AddHeaders(headers);
            System.Net.Http.HttpResponseMessage response;
            try
            {
                // The slash is put between endpoint and id, e.g. "orders" and 5 give "orders/5".
                response = await this._client.DeleteAsync(string.Format("{0}/{1}", endpoint, id));
            }
            finally
            {
                // Headers are removed once the request ends, whether it returned or threw.
                RemoveHeaders(headers);
            }
            // Only the status line is used: Data is true for a 2xx status and the body is never
            // read. An exception from the send reaches the caller after the finally block has run.
            return new HttpResponse<bool>
            {
                Status = response.StatusCode,
                ErrorMessage = response.ReasonPhrase,
                Data = response.IsSuccessStatusCode
            };
        }



        /// <summary>
        /// Delegates with empty dictionaries, so the request has no query string and no extra
        /// headers.
        /// </summary>
        public Task<HttpResponse<T>> GetAsync<T>(string endpoint = "") where T : new()
        {
            return GetAsync<T>(new Dictionary<string, string>(), new Dictionary<string, string>(), endpoint);
        }
        public HttpResponse<T> Get<T>(string endpoint = "") where T : new()
        {
            return Get<T>(new Dictionary<string, string>(), new Dictionary<string, string>(), endpoint);
        }
        public async Task<HttpResponse<T>> GetAsync<T>(Dictionary<string, string> queryParams, Dictionary<string, string> headers, string endpoint = "") where T : new()
        {
            AddHeaders(headers);
            // Computed before the try, so queryParams must not be null; e.g. {page: "2"} with
            // endpoint "items" requests "items?page=2".
            var q = GetQueryParameters(queryParams);
            try
            {
                var response = await _client.GetAsync(string.Format("{0}{1}", endpoint, q));
                // On a non-success status the body is not read and Data keeps default(T).
                if (!response.IsSuccessStatusCode)
                {
                    return new HttpResponse<T> { Status = response.StatusCode, ErrorMessage = response.ReasonPhrase };
                }
                return new HttpResponse<T>
                {
                    Status = response.StatusCode,
                    ErrorMessage = response.ReasonPhrase,
                    Data = JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync())
                };
            }
            catch (JsonSerializationException ex)
            {
                // Only JsonSerializationException becomes a response, reported as 500 with the
                // full exception text as ErrorMessage. Any other exception, such as a failed
                // connection, propagates once the headers are cleared.
                return new HttpResponse<T> { Status = System.Net.HttpStatusCode.InternalServerError, ErrorMessage = ex.ToString() };
            }
            finally
            {
                // Runs on every exit path, so the slot never keeps this call's headers after the
                // method ends.
                RemoveHeaders(headers);
            }
        }
        public HttpResponse<T> Get<T>(Dictionary<string, string> queryParams, Dictionary<string, string> headers, string endpoint = "") where T : new()
        {
            // In this blocking method the slot is set on the caller's own context, so the finally
            // block is what keeps these headers out of the caller's later requests.
            AddHeaders(headers);
            var q = GetQueryParameters(queryParams);
            try
            {
                // Blocks on .Result, so a failed send surfaces as an AggregateException, which the
                // JsonSerializationException handler does not catch.
                var response = _client.GetAsync(string.Format("{0}{1}", endpoint, q)).Result;
                if (!response.IsSuccessStatusCode)
                {
                    return new HttpResponse<T> { Status = response.StatusCode, ErrorMessage = response.ReasonPhrase };
                }
                return new HttpResponse<T>
                {
                    Status = response.StatusCode,
                    ErrorMessage = response.ReasonPhrase,
                    Data = JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result)
                };
            }
            catch (JsonSerializationException ex)
            {
                return new HttpResponse<T> { Status = System.Net.HttpStatusCode.InternalServerError, ErrorMessage = ex.ToString() };
            }
            finally
            {
                RemoveHeaders(headers);
            }
        }
        public async Task<HttpResponse<T>> GetByIdAsync<T>(int id, Dictionary<string, string> headers, string endpoint = "") where T : new()
        {
            AddHeaders(headers);
            try
            {
                // Puts exactly one slash before the id: "items" and 7 give "items/7", and "items/"
                // also gives "items/7". An empty endpoint gives "/7", which by URI rules resolves
                // from the root of the host rather than from the base path.
                endpoint = endpoint.EndsWith("/") ? endpoint : endpoint + "/";
                var response = await _client.GetAsync(string.Format("{0}{1}", endpoint, id));
                if (!response.IsSuccessStatusCode)
                {
                    return new HttpResponse<T> { Status = response.StatusCode, ErrorMessage = response.ReasonPhrase };
                }
                return new HttpResponse<T>
                {
                    Status = response.StatusCode,
                    ErrorMessage = response.ReasonPhrase,
                    Data = JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync())
                };
            }
            catch (JsonSerializationException ex)
            {
                return new HttpResponse<T> { Status = System.Net.HttpStatusCode.InternalServerError, ErrorMessage = ex.ToString() };
            }
            finally
            {
                RemoveHeaders(headers);
            }
        }
        public HttpResponse<T> GetById<T>(int id, Dictionary<string, string> headers, string endpoint = "") where T : new()
        {
            AddHeaders(headers);
            try
            {
                endpoint = endpoint.EndsWith("/") ? endpoint : endpoint + "/";
                // Same route as GetByIdAsync, but the send and the body read both block on
                // .Result.
                var response = _client.GetAsync(string.Format("{0}{1}", endpoint, id)).Result;
                if (!response.IsSuccessStatusCode)
                {
                    return new HttpResponse<T> { Status = response.StatusCode, ErrorMessage = response.ReasonPhrase };
                }
                return new HttpResponse<T>
                {
                    Status = response.StatusCode,
                    ErrorMessage = response.ReasonPhrase,
                    Data = JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result)
                };
            }
            catch (JsonSerializationException ex)
            {
                return new HttpResponse<T> { Status = System.Net.HttpStatusCode.InternalServerError, ErrorMessage = ex.ToString() };
            }
            finally
            {
                RemoveHeaders(headers);
            }
        }
        public Task<HttpResponse<T>> PostAsync<T>(T body, Dictionary<string, string> headers, string endpoint = "") where T : new()
        {
            // Uses T both as the body type and as the reply type.
            return PostAsync<T, T>(body, headers, endpoint);
        }
        public async Task<HttpResponse<TResult>> PostAsync<T, TResult>(T body, Dictionary<string, string> headers, string endpoint = "")
            where T : new()
            where TResult : new()
        {
            AddHeaders(headers);
            try
            {
                // The body is serialized with Json.NET defaults and sent as UTF-8 application/json
                // to the endpoint itself, with no id or query string added.
                var response = await _client.PostAsync(endpoint, new System.Net.Http.StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json"));
                if (!response.IsSuccessStatusCode)
                {
                    return new HttpResponse<TResult> { Status = response.StatusCode, ErrorMessage = response.ReasonPhrase };
                }
                return new HttpResponse<TResult>
                {
                    Status = response.StatusCode,
                    ErrorMessage = response.ReasonPhrase,
                    Data = JsonConvert.DeserializeObject<TResult>(await response.Content.ReadAsStringAsync())
                };
            }
            catch (JsonSerializationException ex)
            {
                return new HttpResponse<TResult> { Status = System.Net.HttpStatusCode.InternalServerError, ErrorMessage = ex.ToString() };
            }
            finally
            {
                RemoveHeaders(headers);
            }
        }
        public HttpResponse<T> Post<T>(T body, Dictionary<string, string> headers, string endpoint = "") where T : new()
        {
            return Post<T, T>(body, headers, endpoint);
        }
        public HttpResponse<TResult> Post<T, TResult>(T body, Dictionary<string, string> headers, string endpoint = "")
            where T : new()
            where TResult : new()
        {
            AddHeaders(headers);
            try
            {
                // Both the send and the body read block on .Result, so send failures arrive
                // wrapped in AggregateException.
                var response = _client.PostAsync(endpoint, new System.Net.Http.StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")).Result;
                if (!response.IsSuccessStatusCode)
                {
                    return new HttpResponse<TResult> { Status = response.StatusCode, ErrorMessage = response.ReasonPhrase };
                }
                return new HttpResponse<TResult>
                {
                    Status = response.StatusCode,
                    ErrorMessage = response.ReasonPhrase,
                    Data = JsonConvert.DeserializeObject<TResult>(response.Content.ReadAsStringAsync().Result)
                };
            }
            catch (JsonSerializationException ex)
            {
                return new HttpResponse<TResult> { Status = System.Net.HttpStatusCode.InternalServerError, ErrorMessage = ex.ToString() };
            }
            finally
            {
                RemoveHeaders(headers);
            }
        }
        public async Task<HttpResponse<T>> PutAsync<T>(T body, Dictionary<string, string> headers, string endpoint = "") where T : new()
        {
            AddHeaders(headers);
            try
            {
                // There is no separate reply type here: a success body is deserialized back into
                // T.
                var response = await _client.PutAsync(endpoint, new System.Net.Http.StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json"));
                if (!response.IsSuccessStatusCode)
                {
                    return new HttpResponse<T> { Status = response.StatusCode, ErrorMessage = response.ReasonPhrase };
                }
                return new HttpResponse<T>
                {
                    Status = response.StatusCode,
                    ErrorMessage = response.ReasonPhrase,
                    Data = JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync())
                };
            }
            catch (JsonSerializationException ex)
            {
                return new HttpResponse<T> { Status = System.Net.HttpStatusCode.InternalServerError, ErrorMessage = ex.ToString() };
            }
            finally
            {
                RemoveHeaders(headers);
            }
        }
        public HttpResponse<T> Put<T>(T body, Dictionary<string, string> headers, string endpoint = "") where T : new()
        {
            AddHeaders(headers);
            try
            {
                var response = _client.PutAsync(endpoint, new System.Net.Http.StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")).Result;
                if (!response.IsSuccessStatusCode)
                {
                    return new HttpResponse<T> { Status = response.StatusCode, ErrorMessage = response.ReasonPhrase };
                }
                return new HttpResponse<T>
                {
                    Status = response.StatusCode,
                    ErrorMessage = response.ReasonPhrase,
                    Data = JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result)
                };
            }
            catch (JsonSerializationException ex)
            {
                return new HttpResponse<T> { Status = System.Net.HttpStatusCode.InternalServerError, ErrorMessage = ex.ToString() };
            }
            finally
            {
                RemoveHeaders(headers);
            }
        }


        /// <summary>
        /// Headers are removed before the returned task completes; the request has taken them as
        /// it started.
        /// </summary>
        public Task<System.Net.Http.HttpResponseMessage> DeleteSimpleAsync(int id, Dictionary<string, string> headers, string endpoint)
        {
            this.AddHeaders(headers);
            var response = this._client.DeleteAsync(string.Format("{0}/{1}", endpoint, id));
            RemoveHeaders(headers);
            return response;
        }
        public Task<System.Net.Http.HttpResponseMessage> GetSimpleAsync(string endpoint = "")
        {
            return GetSimpleAsync(new Dictionary<string, string>(), new Dictionary<string, string>(), endpoint);
        }
        public Task<System.Net.Http.HttpResponseMessage> GetSimpleAsync(Dictionary<string, string> queryParams, Dictionary<string, string> headers, string endpoint = "")
        {
            AddHeaders(headers);
            var q = GetQueryParameters(queryParams);
            // The task is returned without being awaited, so the status is never checked and send
            // errors show only when the caller awaits it. RemoveHeaders runs as soon as the send
            // has started.
            var response = _client.GetAsync(string.Format("{0}{1}", endpoint, q));
            RemoveHeaders(headers);
            return response;

        }
        /// <summary>
        /// Same id route as GetByIdAsync, returned as a task that has not been awaited.
        /// </summary>
        public Task<System.Net.Http.HttpResponseMessage> GetByIdSimpleAsync(int id, Dictionary<string, string> headers, string endpoint = "")
        {
            AddHeaders(headers);
            endpoint = endpoint.EndsWith("/") ? endpoint : endpoint + "/";
            var response = _client.GetAsync(string.Format("{0}{1}", endpoint, id));
            RemoveHeaders(headers);
            return response;
        }
        public Task<System.Net.Http.HttpResponseMessage> PostSimpleAsync<T>(T body, Dictionary<string, string> headers, string endpoint = "") where T : new()
        {
            AddHeaders(headers);
            // Same JSON body as PostAsync; the caller gets the raw reply and must check its status
            // and read it.
            var response = _client.PostAsync(endpoint, new System.Net.Http.StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json"));
            RemoveHeaders(headers);
            return response;
        }
        public Task<System.Net.Http.HttpResponseMessage> PutSimpleAsync<T>(T body, Dictionary<string, string> headers, string endpoint = "") where T : new()
        {
            AddHeaders(headers);
            var response = _client.PutAsync(endpoint, new System.Net.Http.StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json"));
            RemoveHeaders(headers);
            return response;
        }
        public System.Net.Http.HttpResponseMessage GetSimple(string endpoint = "")
        {
            return GetSimple(new Dictionary<string, string>(), new Dictionary<string, string>(), endpoint);
        }
        public System.Net.Http.HttpResponseMessage GetSimple(Dictionary<string, string> queryParams, Dictionary<string, string> headers, string endpoint = "")
        {
            AddHeaders(headers);
            var q = GetQueryParameters(queryParams);
            try
            {
                // Returns the reply whatever its status. The finally block runs only after .Result
                // has the response, so the headers stay set for the whole send.
                return _client.GetAsync(string.Format("{0}{1}", endpoint, q)).Result;
            }
            finally
            {
                RemoveHeaders(headers);
            }

        }
        public System.Net.Http.HttpResponseMessage GetByIdSimple(int id, Dictionary<string, string> headers, string endpoint = "")
        {
            AddHeaders(headers);
            endpoint = endpoint.EndsWith("/") ? endpoint : endpoint + "/";
            try
            {
                return _client.GetAsync(string.Format("{0}{1}", endpoint, id)).Result;
            }
            finally
            {
                RemoveHeaders(headers);
            }
        }
        public System.Net.Http.HttpResponseMessage PostSimple<T>(T body, Dictionary<string, string> headers, string endpoint = "") where T : new()
        {
            AddHeaders(headers);
            try
            {
                return _client.PostAsync(endpoint, new System.Net.Http.StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")).Result;
            }
            finally
            {
                RemoveHeaders(headers);
            }
        }
        public System.Net.Http.HttpResponseMessage PutSimple<T>(T body, Dictionary<string, string> headers, string endpoint = "") where T : new()
        {
            AddHeaders(headers);
            try
            {
                return _client.PutAsync(endpoint, new System.Net.Http.StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")).Result;
            }
            finally
            {
                RemoveHeaders(headers);
            }
        }



        /// <summary>
        /// Reads and writes the HttpClient's own Timeout. HttpClient refuses a change once it has
        /// sent a request, so set this before the first call.
        /// </summary>
        public TimeSpan TimeOut
        {
            get { return _client.Timeout; }
            set { _client.Timeout = value; }
        }
        /// <summary>
        /// Keeps the headers for the calling flow until RemoveHeaders; CallHeadersHandler puts
        /// them on the request that this call sends.
        /// </summary>
        void AddHeaders(Dictionary<string, string> headers)
        {
            // Stores the caller's dictionary itself, not a copy, and replaces any value already in
            // this flow. A null dictionary means no extra headers, because the handler skips null.
            _callHeaders.Value = headers;
        }
        /// <summary>
        /// Keys containing "Content" are skipped, because HttpRequestHeaders.Add rejects content
        /// headers. Keys containing lowercase "accept" are parsed as one media type into Accept,
        /// and all other keys go through Add, which validates the value. Matching is
        /// case-sensitive, so "Accept" takes the Add path. E.g. {accept: application/json, X-Trace:
        /// 1, Content-Type: text/plain} gives Accept: application/json and X-Trace: 1. Each request
        /// message is new, so nothing builds up across calls.
        /// </summary>
        static void AddHeaders(Dictionary<string, string> headers, System.Net.Http.Headers.HttpRequestHeaders requestHeaders)
        {
            foreach (var header in headers.Keys)
            {
                if (!header.Contains("Content"))
                {
                    if (header.Contains("accept"))
                    {
                        requestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(headers[header]));
                    }
                    else
                    {
                        requestHeaders.Add(header, headers[header]);
                    }
                }
            }
        }
        void RemoveHeaders(Dictionary<string, string> headers)
        {
            // The argument is ignored; the slot is simply cleared for the current flow.
            _callHeaders.Value = null;
        }
        /// <summary>
        /// Puts the headers of the call that sends a request on that request alone.
        /// </summary>
        sealed class CallHeadersHandler : System.Net.Http.DelegatingHandler
        {
            private readonly System.Threading.AsyncLocal<Dictionary<string, string>> _callHeaders;
            /// <summary>
            /// Receives the outer instance's slot, so it reads the same values that AddHeaders
            /// writes; the inner HttpClientHandler does the network send.
            /// </summary>
            public CallHeadersHandler(System.Threading.AsyncLocal<Dictionary<string, string>> callHeaders) : base(new System.Net.Http.HttpClientHandler()) { _callHeaders = callHeaders; }
            protected override Task<System.Net.Http.HttpResponseMessage> SendAsync(System.Net.Http.HttpRequestMessage request, System.Threading.CancellationToken cancellationToken)
            {
                // Read at send time from the flow that started the request, so concurrent calls on
                // one client each get their own headers.
                var headers = _callHeaders.Value;
                if (headers != null)
                {
                    AddHeaders(headers, request.Headers);
                }
                return base.SendAsync(request, cancellationToken);
            }
        }


        /// <summary>
        /// Empty parameters give an empty string; otherwise "?" followed by key=value pairs joined
        /// by "&amp;", e.g. {a:1,b:2} gives "?a=1&amp;b=2". Keys and values are URL-encoded.
        /// </summary>
        string GetQueryParameters(Dictionary<string, string> queryParams)
        {
            if (!queryParams.Any())
            {
                return string.Empty;
            }
            var initial = "?";
            // Aggregate needs at least one element, which the early return guarantees. Pairs
            // follow the dictionary's enumeration order, and UrlEncode turns a space into "+", so
            // {q: "a b"} gives "?q=a+b".
            var query = queryParams.Select(a => string.Format("{0}={1}", System.Net.WebUtility.UrlEncode(a.Key), System.Net.WebUtility.UrlEncode(a.Value))).Aggregate((a, b) => string.Format("{0}&{1}", a, b));
            return string.Format("{0}{1}", initial, query);
        }

    }
}
