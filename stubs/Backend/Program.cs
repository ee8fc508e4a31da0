// Stands in for the backend server that the app talks to (REST routes under api/ and api/exodus),
// which can't be had here. In memory only, loaded from seed.json beside the binary at start.
//
// Start:  dotnet run --project stubs/Backend/Backend.csproj -- --urls http://127.0.0.1:5080/
// (127.0.0.1 only; 5080 is the default port.) Stop with Ctrl+C.
//
// Seeded sign-ins (see seed.json; user name or e-mail, password):
//   anna@example.com    / anna123     plain user, home department 1, alarm recipient all day every day
//   bertil@example.com  / bertil123   second factor, code 123456
//   cecilia@example.com / cecilia123  has not accepted the privacy terms
//   david@example.com   / david123    default carrier 2
//   erik@example.com    / erik123     colleague in department 2 (forwarding target)
// Departments 1 "Ward North" and 2 "Ward South"; carriers 1 Karl Svensson (dept 1, active alarm 1,
// GPS tag (Keruve) device 1 and breathalyzer device 2), 2 Lisa Berg (dept 2, running trace 1, device 3),
// 3 Olof Nilsson (dept 1, notification alarm 2, device 4).
using System;
using System.Threading;

namespace Backend
{
	public static class Program
	{
		public const string DefaultUrl = "http://127.0.0.1:5080/";

		public static int Main(string[] args)
		{
			var url = DefaultUrl;
			for (var i = 0; i < args.Length; i++)
			{
				if (args[i] == "--urls" && i + 1 < args.Length)
					url = args[++i];
				else if (args[i].StartsWith("--urls="))
					url = args[i].Substring("--urls=".Length);
			}

			BackendServer server;
			try
			{
				server = BackendServer.Start(url);
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("Backend stand-in could not start: " + ex.Message);
				return 1;
			}

			var stop = new ManualResetEventSlim();
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
			AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
			Console.WriteLine("Backend stand-in listening on " + server.BaseUrl);
			stop.Wait();
			server.Stop();
			return 0;
		}
	}
}
