// The phone as tests and the host program drive it: starts the app on the Android stand-in (the
// [Application] class's OnCreate, then the MainLauncher activity), runs user commands on the UI thread,
// waits until the app is idle and describes the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.App;
using Android.StandIn;
using Android.Views;
using Android.Widget;

namespace Host
{
    public sealed class Phone : IDisposable
    {
        public const string Help =
@"commands:
  tap <id>[@row]          tap a view (row: a list row key such as 2 or 1.0, for views inside list rows); the
                          touch goes up to the nearest clickable view (or to the list, from a row), and
                          does nothing on a disabled one;
                          tap positive|negative|neutral taps an alert's button, tap snackbar its action
  type <id>[@row] <text>  replace the text of an EditText
  check <id> / uncheck <id>   tap a check box, switch or radio button into that state
  pick <id> <n|text>      choose a spinner item, a list row (2, or 1.0 in an expandable list: group 1
                          toggles, 1.0 is its first child), a tab or a pager page
  menu <item id>          choose an options-menu item
  refresh <id>            pull a SwipeRefreshLayout down
  marker <n>              tap the n-th map marker (1 = first); its info window shows
  back                    the back key (closes the top dialog, else pops fragments, else the activity)
  push <title>|<body>     deliver a push message to the app's FirebaseMessagingService
  token-refresh           Firebase reports the instance token to the app's FirebaseInstanceIdService
  tap-notification [n]    tap notification n as listed (default: the newest)
  wait [seconds]          let time pass (default 1), then wait until idle
  screen                  print the screen again
  help                    this text
  quit                    stop";

        static readonly object _startLock = new object();

        Phone() { }

        /// <summary>How long a step may take before the screen is printed anyway (default 30 s).</summary>
        public TimeSpan IdleTimeout { get; set; } = TimeSpan.FromSeconds(30);

        /// <summary>Exceptions the app threw on the UI thread or in a service since the start.</summary>
        public List<Exception> Crashes { get; } = new List<Exception>();

        public Assembly App { get; private set; }

        /// <summary>Starts the referenced app assembly (RendaVan.Droid) as a fresh process (see AppLoadContext).</summary>
        public static Phone Start() => Start(Path.Combine(AppContext.BaseDirectory, "RendaVan.Droid.dll"));

        /// <summary>Starts the app assembly at the given path as a fresh process (see AppLoadContext).</summary>
        public static Phone Start(string appAssemblyPath) => Start(new AppLoadContext(Path.GetFullPath(appAssemblyPath)).App);

        /// <summary>Starts the app: its [Application] OnCreate, then the MainLauncher activity; returns when idle.</summary>
        public static Phone Start(Assembly app)
        {
            var phone = new Phone { App = app };
            lock (_startLock)
            {
                MainThread.Start();
            }
            MainThread.Invoke(() =>
            {
                Device.Reset();
                MainThread.Clear();
                // The shared MvvmLight keeps the previous run's registrations and singletons: a new process has none.
                GalaSoft.MvvmLight.Messaging.Messenger.Reset();
                GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Reset();
                AppResources.Load(app);
                Device.PackageName = ReadPackageName(app);
                var appType = app.GetTypes().FirstOrDefault(t => t.IsDefined(typeof(ApplicationAttribute), false) && typeof(Application).IsAssignableFrom(t));
                Application application;
                if (appType != null)
                {
                    var ctor = appType.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(IntPtr), typeof(Android.Runtime.JniHandleOwnership) }, null);
                    application = ctor != null
                        ? (Application)ctor.Invoke(new object[] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer })
                        : (Application)Activator.CreateInstance(appType, true);
                }
                else
                {
                    application = new Application();
                }
                Device.Application = application;
                application.OnCreate();
                var launcher = app.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t)
                    && ((ActivityAttribute)Attribute.GetCustomAttribute(t, typeof(ActivityAttribute)))?.MainLauncher == true);
                if (launcher == null)
                    throw new InvalidOperationException("the app has no [Activity(MainLauncher = true)]");
                var intent = new Android.Content.Intent(application, launcher).SetAction(Android.Content.Intent.ActionMain);
                Device.StartActivity(application, intent, -1);
            });
            phone.WaitIdle();
            return phone;
        }

        static string ReadPackageName(Assembly app)
        {
            var dir = Path.GetDirectoryName(app.Location) ?? ".";
            foreach (var path in new[] { Path.Combine(dir, "Properties", "AndroidManifest.xml"), Path.Combine(dir, "AndroidManifest.xml"), Path.Combine(dir, "Resources", "AndroidManifest.xml") })
            {
                if (File.Exists(path))
                {
                    var package = (string)XDocument.Load(path).Root.Attribute("package");
                    if (!string.IsNullOrEmpty(package))
                        return package;
                }
            }
            return app.GetName().Name.ToLowerInvariant();
        }

        /// <summary>Waits until the UI thread, async handlers, HTTP calls and services are done.</summary>
        public bool WaitIdle()
        {
            bool idle = MainThread.WaitIdle(IdleTimeout);
            Crashes.AddRange(MainThread.TakeCrashes());
            return idle;
        }

        /// <summary>The screen as text: the activity's visible views, dialogs, menu, bars and notifications.</summary>
        public string Screen() => MainThread.Invoke(() => ScreenPrinter.Print(this));

        /// <summary>Runs one command (see Help), waits until idle and returns the screen (with an error line first if it failed).</summary>
        public string Do(string command)
        {
            string error = null;
            if (command.Trim() == "help")
                return Help;
            MainThread.Invoke(() =>
            {
                Device.Messages.Clear();
                Device.Snackbars.RemoveAll(s => s.Duration != Android.Support.Design.Widget.Snackbar.LengthIndefinite);
                try
                {
                    error = Commands.Run(this, command);
                }
                catch (Exception e)
                {
                    MainThread.AddCrash(e);
                }
            });
            if (command.Trim().StartsWith("wait"))
            {
                var parts = command.Trim().Split(' ');
                double seconds = parts.Length > 1 && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var s) ? s : 1;
                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(seconds));
            }
            WaitIdle();
            var screen = Screen();
            return error != null ? "! " + error + Environment.NewLine + screen : screen;
        }

        public void Dispose()
        {
            MainThread.Invoke(() => Device.Reset());
            MainThread.WaitIdle(TimeSpan.FromSeconds(5));
            MainThread.Clear();
        }

        internal int ReportedCrashes;
    }
}
