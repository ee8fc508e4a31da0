// Stands in for the backend server that the app talks to: an HttpListener on 127.0.0.1 serving the
// REST routes the client calls and api/exodus, over the in-memory data in BackendStore.
// Wire rules kept here: only 200 is success; bool routes answer true or false; every route but
// login, multifactorLogin and remind needs headers UserName and AuthHeader, where AuthHeader is the
// client's own hash of an issued token and the user name (MobileUser.AuthTokenHashed), else 401.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Backend
{
	/// <summary>
	/// The stand-in server. Start it with <see cref="Start"/>; each server has its own data, freshly
	/// loaded from the seed file.
	/// </summary>
	public class BackendServer : IDisposable
	{
		readonly HttpListener _listener = new HttpListener();
		readonly BackendStore _store;
		readonly List<Route> _routes;
		Task _loop;

		public string BaseUrl { get; }

		/// <summary>The data this server holds now (for tests that check what the client changed).</summary>
		public BackendStore Store => _store;

		BackendServer(string baseUrl, BackendStore store)
		{
			BaseUrl = baseUrl;
			_store = store;
			_routes = BuildRoutes();
		}

		/// <summary>
		/// Starts a server on <paramref name="url"/> (http://127.0.0.1:PORT/; port 0 picks a free
		/// port). The seed is read from <paramref name="seedPath"/>, or seed.json beside this assembly.
		/// </summary>
		public static BackendServer Start(string url, string seedPath = null)
		{
			var uri = new Uri(url);
			if (uri.Scheme != Uri.UriSchemeHttp || uri.Host != "127.0.0.1")
				throw new ArgumentException("The backend stand-in listens on http://127.0.0.1 only: " + url);
			var port = uri.Port;
			if (port == 0)
			{
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}

			seedPath = seedPath ?? Path.Combine(Path.GetDirectoryName(typeof(BackendServer).Assembly.Location), "seed.json");
			var server = new BackendServer($"http://127.0.0.1:{port}/", BackendStore.Load(File.ReadAllText(seedPath)));
			server._listener.Prefixes.Add(server.BaseUrl);
			server._listener.Start();
			server._loop = Task.Run(server.Listen);
			return server;
		}

		public void Stop()
		{
			if (!_listener.IsListening) return;
			_listener.Stop();
			_listener.Close();
			try { _loop?.Wait(2000); } catch (AggregateException) { }
		}

		public void Dispose() => Stop();

		async Task Listen()
		{
			while (_listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = await _listener.GetContextAsync();
				}
				catch (Exception) when (!_listener.IsListening)
				{
					return;
				}
				catch (HttpListenerException)
				{
					return;
				}
				_ = Task.Run(() => Serve(context));
			}
		}

		void Serve(HttpListenerContext context)
		{
			Reply reply;
			try
			{
				reply = Dispatch(context.Request);
			}
			catch (JsonException ex)
			{
				reply = Reply.Error(HttpStatusCode.BadRequest, "Body could not be read: " + ex.Message);
			}
			catch (Exception ex)
			{
				reply = Reply.Error(HttpStatusCode.InternalServerError, ex.Message);
			}

			try
			{
				var response = context.Response;
				response.StatusCode = (int)reply.Status;
				response.ContentType = "application/json; charset=utf-8";
				var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply.Body));
				response.ContentLength64 = bytes.Length;
				response.OutputStream.Write(bytes, 0, bytes.Length);
				response.OutputStream.Close();
			}
			catch (Exception)
			{
				// The client went away; nothing to tell it.
			}
		}

		Reply Dispatch(HttpListenerRequest request)
		{
			var segments = request.Url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(Uri.UnescapeDataString).ToArray();
			string body;
			using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
				body = reader.ReadToEnd();

			foreach (var route in _routes)
			{
				var values = route.Match(request.HttpMethod, segments);
				if (values == null) continue;

				var call = new Call
				{
					Values = values,
					Query = request.QueryString,
					Body = body
				};
				lock (_store)
				{
					if (!route.Open)
					{
						call.Caller = _store.Authenticate(request.Headers["UserName"], request.Headers["AuthHeader"], out var token);
						if (call.Caller == null)
							return Reply.Error(HttpStatusCode.Unauthorized, "Not logged in, or the AuthHeader does not match the user's token.");
						call.Token = token;
						_store.NoteDeviceInfo(call.Caller, request.Headers["DeviceInfo"]);
					}
					return route.Handler(call);
				}
			}
			return Reply.Error(HttpStatusCode.NotFound, $"No route for {request.HttpMethod} {request.Url.AbsolutePath}");
		}

		List<Route> BuildRoutes()
		{
			var s = _store;
			return new List<Route>
			{
				// Open routes.
				Route.Of("POST api/account/login", c => s.Login(c.Read<LanroNor.Common.DTO.LoginDTO>()), open: true),
				Route.Of("POST api/account/multifactorLogin", c => s.MultifactorLogin(c.Read<LanroNor.Common.DTO.LoginStep2DTO>()), open: true),
				Route.Of("GET api/users/remind/{email}", c => s.RemindPassword(c.Values["email"]), open: true),

				// Account and users.
				Route.Of("GET api/account/updatepushtoken", c => s.UpdatePushToken(c.Caller, c.Query["platform"], c.Query["token"])),
				Route.Of("GET api/account/{#id}", c => s.LogOut(c.Caller, c.Token, c.Int("id"))),
				Route.Of("GET api/users/gdpraccept/{#id}", c => s.AcceptTerms(c.Caller, c.Int("id"))),
				Route.Of("GET api/users/profile/{#id}", c => s.Profile(c.Caller, c.Int("id"))),
				Route.Of("POST api/users/min/alarm/carrier/related/{#id}/paged", c => s.UsersRelatedToCarrier(c.Caller, c.Int("id"), c.Read<RendaVan.Domain.Model.PagedListParams>())),
				Route.Of("POST api/customers/min/departments/users/{#id}/paged", c => s.DepartmentsOfUser(c.Caller, c.Int("id"), c.Read<RendaVan.Domain.Model.PagedListParams>())),
				Route.Of("GET api/customers/notationsettings/{#id}", c => s.NotationSettings(c.Caller, c.Int("id"))),
				Route.Of("GET api/schedules/alarmRecipient/departmentSchedule/{#id}", c => s.AlarmRecipientSchedules(c.Caller, c.Int("id"))),

				// Carriers, positions, geofences, action plans, devices.
				Route.Of("GET api/carriers/min/{#id}", c => s.CarrierMin(c.Caller, c.Int("id"))),
				Route.Of("GET api/carriers/positions/{#id}", c => s.Positions(c.Caller, c.Int("id"), c.Query["number"])),
				Route.Of("GET api/carriers/{#id}", c => s.Carrier(c.Caller, c.Int("id"))),
				Route.Of("GET api/geofences/id", c => s.GeoFence(c.Caller, c.Query["id"])),
				Route.Of("GET api/geofences/carrier/{#id}/scheduled", c => s.GeoFencesForCarrier(c.Caller, c.Int("id"))),
				Route.Of("GET api/actionplans/actionplans/{#id}", c => s.ActionPlans(c.Caller, c.Int("id"))),
				Route.Of("POST api/actionplans/carrier/hierarchical", c => s.ActionPlanByType(c.Caller, c.Read<LanroNor.Common.DTO.ActionPlanDTO>())),
				Route.Of("POST api/devices/consent", c => s.SaveConsent(c.Caller, c.Read<LanroNor.Common.DTO.DeviceDTO>())),
				Route.Of("GET api/keruve/command/{#id}", c => s.DeviceCommand(c.Caller, "keruve", c.Int("id"), c.Query["id"], c.Query["command"])),
				Route.Of("GET api/minifinder/command/{#id}", c => s.DeviceCommand(c.Caller, "minifinder", c.Int("id"), c.Query["id"], c.Query["command"])),

				// Traces.
				Route.Of("GET api/traces/end/{#id}", c => s.EndTrace(c.Caller, c.Int("id"))),
				Route.Of("GET api/traces/{#id}", c => s.Trace(c.Caller, c.Int("id"))),
				Route.Of("POST api/traces", c => s.StartTrace(c.Caller, c.Read<LanroNor.Common.DTO.TraceDTO>())),
				Route.Of("PUT api/traces", c => s.UpdateTrace(c.Caller, c.Read<LanroNor.Common.DTO.TraceDTO>())),

				// Alarms.
				Route.Of("POST api/alarms/allmin", c => s.AllAlarmsMin(c.Caller, c.Read<LanroNor.Common.Helpers.AlarmSearchParameters>())),
				Route.Of("GET api/alarms/getalarmforwardusers/{#id}", c => s.ForwardUsers(c.Caller, c.Int("id"))),
				Route.Of("POST api/alarms/forwardalarm", c => s.ForwardAlarm(c.Caller, c.Read<LanroNor.Common.DTO.ForwardAlarmDTO>())),
				Route.Of("GET api/alarms/accept", c => s.AcceptAlarm(c.Caller, c.Query["alarmId"], c.Query["userId"])),
				Route.Of("GET api/alarms/decline", c => s.DeclineAlarm(c.Caller, c.Query["alarmId"], c.Query["userId"])),
				Route.Of("POST api/alarms/create", c => s.CreateAlarm(c.Caller, c.Read<LanroNor.Common.DTO.AlarmStartDTO>())),
				Route.Of("POST api/alarms/handle/web", c => s.HandleAlarm(c.Caller, c.Read<LanroNor.Common.DTO.HandleAlarmDTO>())),
				Route.Of("POST api/alarms/arrived", c => s.ArrivedAtCarrier(c.Caller, c.Read<LanroNor.Common.DTO.ArrivedAtCarrierDTO>())),
				Route.Of("POST api/alarms/end/web", c => s.EndAlarm(c.Caller, c.Read<LanroNor.Common.DTO.EndAlarmDTO>())),
				Route.Of("POST api/alarms/end", c => s.EndAlarm(c.Caller, c.Read<LanroNor.Common.DTO.EndAlarmDTO>())),
				Route.Of("GET api/alarms/{#id}", c => s.Alarm(c.Caller, c.Int("id"))),

				// Logs and Exodus.
				Route.Of("POST api/logs", c => s.AddLog(c.Caller, c.Read<LanroNor.Common.DTO.LogDTO>())),
				Route.Of("POST api/exodus", c => s.Exodus(c.Caller, c.Read<LanroNor.Common.Exodus.Framework.ExodusProtocolMessage>())),
			};
		}

		/// <summary>One request as the handlers see it.</summary>
		internal class Call
		{
			public Dictionary<string, string> Values;
			public System.Collections.Specialized.NameValueCollection Query;
			public string Body;
			public BackendStore.User Caller;
			public string Token;

			public int Int(string name) => int.Parse(Values[name]);

			public T Read<T>() => JsonConvert.DeserializeObject<T>(Body);
		}

		/// <summary>
		/// "METHOD path/with/{name}/{#int}" matched segment by segment, case-insensitively.
		/// </summary>
		class Route
		{
			public string Method;
			public string[] Pattern;
			public Func<Call, Reply> Handler;
			public bool Open;

			public static Route Of(string spec, Func<Call, Reply> handler, bool open = false)
			{
				var parts = spec.Split(' ');
				return new Route { Method = parts[0], Pattern = parts[1].Split('/'), Handler = handler, Open = open };
			}

			public Dictionary<string, string> Match(string method, string[] segments)
			{
				if (!string.Equals(method, Method, StringComparison.OrdinalIgnoreCase) || segments.Length != Pattern.Length)
					return null;
				var values = new Dictionary<string, string>();
				for (var i = 0; i < Pattern.Length; i++)
				{
					var p = Pattern[i];
					if (p.StartsWith("{#"))
					{
						if (!int.TryParse(segments[i], out _)) return null;
						values[p.Substring(2, p.Length - 3)] = segments[i];
					}
					else if (p.StartsWith("{"))
						values[p.Substring(1, p.Length - 2)] = segments[i];
					else if (!string.Equals(p, segments[i], StringComparison.OrdinalIgnoreCase))
						return null;
				}
				return values;
			}
		}
	}

	/// <summary>Status and JSON body of an answer.</summary>
	public class Reply
	{
		public HttpStatusCode Status;
		public object Body;

		public static Reply Ok(object body) => new Reply { Status = HttpStatusCode.OK, Body = body };

		public static Reply Error(HttpStatusCode status, string message) =>
			new Reply { Status = status, Body = new { Message = message } };

		public static Reply NotFound(string what) => Error(HttpStatusCode.NotFound, what + " not found.");
	}
}
