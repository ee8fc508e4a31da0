/*
 * Tests HttpCommunication against an HttpListener on a free loopback port. For each request the
 * listener answers with JSON describing the method, path and query, the X-Token and Accept
 * headers, and the body. Paths starting with /missing get status 404, and /array returns the JSON
 * array [1], which cannot be decoded into Echo. The tests cover typed calls that return Status and
 * Data, raw calls that return the HttpResponseMessage, headers that apply to one call only (even
 * when it fails or runs alongside others), and the Data left by failed or undecodable replies.
 * Each test instance has its own listener, which Dispose closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Elicit.Communication;
using Newtonsoft.Json;
using Xunit;

namespace Library.Tests
{
    /// <summary>
    /// HttpCommunication against a loopback HttpListener that echoes each request.
    /// </summary>
    public class HttpCommunicationTests : IDisposable
    {
        /// <summary>
        /// The shape of every reply except /array's; tests also send it as a request body.
        /// </summary>
        public class Echo
        {
            public string Method { get; set; }
            public string Url { get; set; }
            public string Token { get; set; }
            public string Accept { get; set; }
            public string Body { get; set; }
        }

        private readonly HttpListener _listener = new HttpListener();
        private readonly HttpCommunication _http;

        public HttpCommunicationTests()
        {
            // Binding port 0 makes the system pick a free port. The probe is stopped so that the
            // HttpListener can then bind the same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // HttpListener prefixes must end with a slash.
            var baseUrl = $"http://127.0.0.1:{port}/";
            _listener.Prefixes.Add(baseUrl);
            _listener.Start();
            // The serve loop runs in the background without being awaited; it ends when the
            // listener closes.
            Task.Run(Serve);
            _http = new HttpCommunication(baseUrl);
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                // GetContextAsync throws once Dispose has closed the listener, and that ends the
                // loop.
                try { ctx = await _listener.GetContextAsync(); } catch { return; }
                var req = ctx.Request;
                // The body is read whole as text, so a request without a body echoes an empty
                // string.
                var text = req.Url.AbsolutePath == "/array" ? "[1]" : JsonConvert.SerializeObject(new Echo
                {
                    Method = req.HttpMethod,
                    Url = req.Url.PathAndQuery,
                    Token = req.Headers["X-Token"],
                    Accept = req.Headers["Accept"],
                    Body = new StreamReader(req.InputStream).ReadToEnd()
                });
                // The status must be set before anything is written to the output stream. Replies
                // to /array are 200, so any other status reported for them comes from
                // HttpCommunication.
                ctx.Response.StatusCode = req.Url.AbsolutePath.StartsWith("/missing") ? 404 : 200;
                var bytes = Encoding.UTF8.GetBytes(text);
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose() => _listener.Close();

        /// <summary>
        /// Builds a header set holding only X-Token, which the echo reports back as Token.
        /// </summary>
        private static Dictionary<string, string> Token(string value) => new Dictionary<string, string> { { "X-Token", value } };

        [Fact]
        public async Task TypedCallsSendMethodQueryHeadersAndBody()
        {
            var query = new Dictionary<string, string> { { "a", "1" }, { "b", "2" } };
            var get = await _http.GetAsync<Echo>(query, Token("t1"), "api/items");
            Assert.Equal(HttpStatusCode.OK, get.Status);
            Assert.Equal(("GET", "/api/items?a=1&b=2", "t1"), (get.Data.Method, get.Data.Url, get.Data.Token));
            Assert.Equal("/api/items/7", _http.GetById<Echo>(7, Token("t"), "api/items").Data.Url);
            // A trailing slash on the route still gives a single slash before the id.
            Assert.Equal("/api/items/8", (await _http.GetByIdAsync<Echo>(8, Token("t"), "api/items/")).Data.Url);
            Assert.Equal("/api/items?x=y", _http.Get<Echo>(new Dictionary<string, string> { { "x", "y" } }, Token("t"), "api/items").Data.Url);
            // "a b&c=d" is encoded as a+b%26c%3Dd: space becomes +, & becomes %26 and = becomes
            // %3D, so the value stays one query parameter.
            Assert.Equal("/api/items?x=a+b%26c%3Dd", _http.Get<Echo>(new Dictionary<string, string> { { "x", "a b&c=d" } }, Token("t"), "api/items").Data.Url);

            var post = await _http.PostAsync(new Echo { Body = "hello" }, Token("t2"), "api/items");
            Assert.Equal(("POST", "t2"), (post.Data.Method, post.Data.Token));
            // The echoed Body is the raw request text, which is the JSON of the posted Echo, so it
            // is decoded again to reach "hello".
            Assert.Equal("hello", JsonConvert.DeserializeObject<Echo>(post.Data.Body).Body);
            Assert.Equal("POST", _http.Post(new Echo(), Token("t"), "api/items").Data.Method);
            Assert.Equal("PUT", (await _http.PutAsync(new Echo(), Token("t"), "api/items")).Data.Method);
            Assert.Equal("PUT", _http.Put(new Echo(), Token("t"), "api/items").Data.Method);

            var delete = await _http.DeleteAsync(5, Token("t"), "api/items");
            // For DeleteAsync, Data is a bool: true on the 200 from api/items and false on the 404
            // from missing.
            Assert.True(delete.Data);
            Assert.False((await _http.DeleteAsync(5, Token("t"), "missing")).Data);
        }

        [Fact]
        public async Task RawCallsReturnTheResponseMessage()
        {
            var empty = new Dictionary<string, string>();
            // Decodes a raw response's content into Echo so that the raw calls can be checked like
            // the typed ones.
            async Task<Echo> Read(System.Net.Http.HttpResponseMessage m) => JsonConvert.DeserializeObject<Echo>(await m.Content.ReadAsStringAsync());

            Assert.Equal("/api/raw?q=1", (await Read(await _http.GetSimpleAsync(new Dictionary<string, string> { { "q", "1" } }, empty, "api/raw"))).Url);
            Assert.Equal("/api/raw/3", (await Read(await _http.GetByIdSimpleAsync(3, empty, "api/raw"))).Url);
            Assert.Equal("POST", (await Read(await _http.PostSimpleAsync(new Echo(), empty, "api/raw"))).Method);
            Assert.Equal("PUT", (await Read(await _http.PutSimpleAsync(new Echo(), empty, "api/raw"))).Method);
            Assert.Equal("DELETE", (await Read(await _http.DeleteSimpleAsync(3, empty, "api/raw"))).Method);
            Assert.Equal("/api/raw", (await Read(_http.GetSimple("api/raw"))).Url);
            Assert.Equal("/api/raw/4", (await Read(_http.GetByIdSimple(4, empty, "api/raw"))).Url);
            Assert.Equal("POST", (await Read(_http.PostSimple(new Echo(), empty, "api/raw"))).Method);
            Assert.Equal("PUT", (await Read(_http.PutSimple(new Echo(), empty, "api/raw"))).Method);
            // A raw call reports 404 through the message's StatusCode.
            Assert.Equal(HttpStatusCode.NotFound, (await _http.GetSimpleAsync("missing")).StatusCode);
        }

        [Fact]
        public async Task HeadersLastOneCallAndEmptyQueryAddsNoQuestionMark()
        {
            // The header name "accept" arrives as Accept because HTTP header names ignore case.
            // Content-Type is not echoed; it only has to be accepted on a GET.
            var headers = new Dictionary<string, string> { { "X-Token", "once" }, { "accept", "application/json" }, { "Content-Type", "text/plain" } };
            var first = await _http.GetAsync<Echo>(new Dictionary<string, string>(), headers, "api/items");
            Assert.Equal(("once", "application/json", "/api/items"), (first.Data.Token, first.Data.Accept, first.Data.Url));

            // A call with no headers gets none: the first call's headers are not kept.
            var second = await _http.GetAsync<Echo>("api/items");
            Assert.Null(second.Data.Token);
            Assert.Null(second.Data.Accept);

            // A request that throws (nothing listens on port 1) takes its headers away too.
            await Assert.ThrowsAsync<System.Net.Http.HttpRequestException>(() => _http.DeleteAsync(1, Token("lost"), "http://127.0.0.1:1/x"));
            // An absolute URL to port 1 replaces the base address, so nothing answers and the call
            // throws.
            Assert.ThrowsAny<Exception>(() => _http.Get<Echo>(new Dictionary<string, string>(), Token("lost"), "http://127.0.0.1:1/x"));
            Assert.Null((await _http.GetAsync<Echo>("api/items")).Data.Token);

            // Calls at once on one instance each send their own headers alone.
            var calls = new[] { _http.GetAsync<Echo>(new Dictionary<string, string>(), Token("a"), "api/items"), _http.GetAsync<Echo>(new Dictionary<string, string>(), Token("b"), "api/items") };
            // Task.WhenAll keeps the order of the calls, so each result lines up with the token it
            // sent.
            Assert.Equal(new[] { "a", "b" }, (await Task.WhenAll(calls)).Select(c => c.Data.Token));
        }

        [Fact]
        public async Task FailedOrUndecodableRepliesLeaveDataEmpty()
        {
            var missing = await _http.GetAsync<Echo>("missing");
            Assert.Equal(HttpStatusCode.NotFound, missing.Status);
            // On a 404 the typed call leaves Data null instead of decoding the echo body.
            Assert.Null(missing.Data);
            Assert.Equal(HttpStatusCode.NotFound, _http.Post(new Echo(), Token("t"), "missing").Status);

            var array = await _http.GetAsync<Echo>("array");
            // The 200 reply "[1]" cannot be decoded into Echo, and the client reports
            // InternalServerError.
            Assert.Equal(HttpStatusCode.InternalServerError, array.Status);
            Assert.Null(array.Data);
            // ErrorMessage names the Newtonsoft.Json exception raised by the failed decode.
            Assert.Contains("JsonSerializationException", array.ErrorMessage);
        }
    }
}
