using System;
using System.IO;
using System.Linq;
using Backend;
using Host;
using LanroNor.Common.DTO;
using Xunit;

// One phone per process and the service keeps static state: the app tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests
{
    /// <summary>
    /// Each test gets a fresh backend stand-in on a free loopback port, empty settings and the app
    /// started on the phone; it drives the app with the host's commands.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        static readonly string SettingsFolder = Path.Combine(Path.GetTempPath(), "rendavan-app-tests-" + Guid.NewGuid().ToString("N"));

        protected BackendServer Server;
        protected Phone Phone;

        protected AppTest()
        {
            if (Directory.Exists(SettingsFolder))
                Directory.Delete(SettingsFolder, true);
            Plugin.Settings.CrossSettings.Folder = SettingsFolder;
            StartServer();
            Phone = Phone.Start();
        }

        /// <summary>Starts the backend on a free port, or again on <paramref name="url"/> (a fresh store: logins are gone).</summary>
        protected void StartServer(string url = "http://127.0.0.1:0/")
        {
            Server = BackendServer.Start(url);
            Environment.SetEnvironmentVariable("RENDAVAN_SERVER_URL", Server.BaseUrl);
        }

        /// <summary>Closes the app and starts it again, as the user would.</summary>
        protected string Restart()
        {
            Phone.Dispose();
            Phone = Phone.Start();
            return Phone.Screen();
        }

        /// <summary>Runs the commands; each must be possible on its screen and crash nothing. Returns the last screen.</summary>
        protected string Do(params string[] commands)
        {
            string screen = Phone.Screen();
            foreach (var command in commands)
            {
                screen = Phone.Do(command);
                Assert.False(screen.StartsWith("!") || screen.Contains("CRASH "), "> " + command + "\n" + screen);
            }
            return screen;
        }

        protected string LogIn(string user = "anna", bool remember = false)
        {
            Do("type usernameInput " + user + "@example.com", "type passwordInput " + user + "123");
            return Do((remember ? new[] { "check rememberMeCheckBox" } : new string[0]).Append("tap loginButton").ToArray());
        }

        /// <summary>Ward North (Karl Svensson 0.0, Olof Nilsson 0.1) from the menu.</summary>
        protected string OpenDepartment() => Do("menu nav_mydepartments", "pick CampusListView 0");

        /// <summary>The alarm overlay of Karl's active alarm 1, from the alarm list.</summary>
        protected string OpenKarlsAlarm() => Do("tap listview_expandablerow_background@0.0");

        /// <summary>Asserts that the screen (or row) shows the text; the message holds the whole screen.</summary>
        protected static void Shows(string expected, string screen) =>
            Assert.True(screen.Contains(expected), "expected: " + expected + "\n" + screen);

        /// <summary>The line of a list row ("[key] ...") on the screen, or "" when it is not there.</summary>
        protected static string Row(string screen, string key) =>
            screen.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith("[" + key + "] ")) ?? "";

        /// <summary>What the backend now holds.</summary>
        protected BackendStore Store => Server.Store;

        protected AlarmDTO HeldAlarm(int id) => Store.Alarms.Single(a => a.Id == id);

        protected CarrierDTO HeldCarrier(int id) => Store.Carriers.Single(c => c.Id == id);

        public void Dispose()
        {
            Phone?.Dispose();
            Server?.Stop();
            Environment.SetEnvironmentVariable("RENDAVAN_SERVER_URL", null);
        }
    }
}
