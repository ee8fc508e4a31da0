/*
 * Hosts a shared HTTP test server and the process-wide setup that the service view models read.
 * The constructor finds a free loopback port and starts an HttpListener on it. It then points
 * RENDAVAN_SERVER_URL at that server, moves plugin settings into a private temp folder and
 * registers the translator and device-id services. Serve answers each request from a route table
 * keyed by "METHOD /path" and logs every request in Calls. Tests call Reset first, then On to
 * script answers, then CallsTo or Calls to inspect what was sent.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using Newtonsoft.Json;
using Plugin.Settings;
using RendaVan.Domain;
using RendaVan.Service;
using RendaVan.Service.Contracts;
using RendaVan.Service.ViewModels;
using Xunit;

namespace Service.Tests
{
    /// <summary>
    /// One fixture instance is shared by every class in the "Service" collection. It changes
    /// process-wide state (an environment variable, SimpleIoc.Default, the settings folder), so
    /// these tests must not run in parallel.
    /// </summary>
    [CollectionDefinition("Service", DisableParallelization = true)]
    public class ServiceCollection : ICollectionFixture<ServiceFixture> { }

    /// <summary>
    /// Returns the key itself, so any translated text a view model shows equals its key name.
    /// </summary>
    public class KeyTranslator : ITranslator
    {
        public string GetString(string name) => name;
    }

    public class FixedDeviceId : IDeviceIdProvider
    {
        public string GetId() => "device-1";
    }

    /// <summary>
    /// Query keeps Uri.Query's leading '?', as in "?id=11&amp;command=ForceLocate".
    /// </summary>
    public record Call(string Method, string Path, string Query, WebHeaderCollection Headers);

    /// <summary>
    /// A loopback server that answers each "METHOD /path" with the status and body a test sets
    /// (404 for anything else), and the settings and registrations the view models need.
    /// </summary>
    public sealed class ServiceFixture : IDisposable
    {
        readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Handlers keyed by "METHOD /path", for example "GET /api/alarms/accept". A handler
        /// returns a status code and a body.
        /// </summary>
        readonly ConcurrentDictionary<string, Func<Call, (int, object)>> _routes = new();
        public ConcurrentQueue<Call> Calls { get; } = new();
        public string BaseUrl { get; }
        readonly string _settingsFolder = Path.Combine(Path.GetTempPath(), "rendavan-service-tests-" + Guid.NewGuid().ToString("N"));

        public ServiceFixture()
        {
            // Binding port 0 lets the OS pick a free port, and stopping the probe releases it for
            // the HttpListener to claim.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = $"http://127.0.0.1:{port}/";
            _listener.Prefixes.Add(BaseUrl);
            _listener.Start();
            Task.Run(Serve);

            Environment.SetEnvironmentVariable("RENDAVAN_SERVER_URL", BaseUrl);
            CrossSettings.Folder = _settingsFolder;
            SimpleIoc.Default.Register<ITranslator, KeyTranslator>();
            SimpleIoc.Default.Register<IDeviceIdProvider, FixedDeviceId>();
            new ViewModelLocator();
        }

        /// <summary>Forgets routes, calls and saved settings; saves the given user if any.</summary>
        public void Reset(MobileUser savedUser = null)
        {
            _routes.Clear();
            while (Calls.TryDequeue(out _)) { }
            // CrossSettings.Folder points here, so deleting the folder drops every saved setting.
            // The optional user is saved only after that deletion, so it survives.
            if (Directory.Exists(_settingsFolder)) Directory.Delete(_settingsFolder, true);
            if (savedUser != null) RendaVan.Service.Helpers.Settings.SavedUser = JsonConvert.SerializeObject(savedUser);
            // Clearing the routes removes this entry too, so Reset adds it back, and posts to
            // /api/logs get 200 instead of the 404 default.
            _routes["POST /api/logs"] = c => (200, 1);
        }

        /// <summary>
        /// Each call replaces any earlier handler for the same route. A null body sends an empty
        /// response.
        /// </summary>
        public void On(string route, int status, object body = null) => _routes[route] = c => (status, body);

        public Call[] CallsTo(string method, string path) => Calls.Where(c => c.Method == method && c.Path == path).ToArray();

        async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                // Stopping the listener in Dispose makes the pending GetContextAsync throw, and
                // the catch then ends the loop.
                try { context = await _listener.GetContextAsync(); }
                catch { return; }
                var request = context.Request;
                var call = new Call(request.HttpMethod, request.Url.AbsolutePath, request.Url.Query, (WebHeaderCollection)request.Headers);
                Calls.Enqueue(call);
                // The lookup uses the path without its query, so "/api/keruve/command/11?id=11..."
                // matches "GET /api/keruve/command/11".
                var (status, answer) = _routes.TryGetValue($"{call.Method} {call.Path}", out var route) ? route(call) : (404, null);
                // A string body is sent as written and any other object as JSON, so On(route, 200,
                // 1) answers with the text 1.
                var bytes = Encoding.UTF8.GetBytes(answer == null ? string.Empty : answer as string ?? JsonConvert.SerializeObject(answer));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Stop();
            Environment.SetEnvironmentVariable("RENDAVAN_SERVER_URL", null);
            if (Directory.Exists(_settingsFolder)) Directory.Delete(_settingsFolder, true);
        }
    }
}
