// Stand-in for the Android system side of a phone: the activity stack (ActivityManager), the shown dialogs
// and snackbars (WindowManager), the status bar notifications, outside intents (dialer, browser) and the
// system services. The host (stubs/Host) reads this state to print the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;

namespace Android.StandIn
{
    public static class Device
    {
        static readonly object _lock = new object();
        static NotificationManager _notificationManager;
        static readonly Android.Views.InputMethods.InputMethodManager _inputMethodManager = new Android.Views.InputMethods.InputMethodManager();

        public static Application Application { get; set; }

        public static string PackageName { get; set; } = "app";

        /// <summary>The back stack, bottom first; the last one is on screen.</summary>
        public static readonly List<Activity> Activities = new List<Activity>();

        /// <summary>Dialogs shown, oldest first.</summary>
        public static readonly List<Dialog> Dialogs = new List<Dialog>();

        /// <summary>Status bar notifications by id, in the order they were posted.</summary>
        public static readonly List<KeyValuePair<int, Notification>> Notifications = new List<KeyValuePair<int, Notification>>();

        /// <summary>Outside intents sent since the host last cleared them.</summary>
        public static readonly List<string> Messages = new List<string>();

        public static readonly List<Android.Support.Design.Widget.Snackbar> Snackbars = new List<Android.Support.Design.Widget.Snackbar>();

        public static Activity TopActivity => Activities.Count > 0 ? Activities[Activities.Count - 1] : null;

        public static Java.Lang.Object GetSystemService(Context context, string name)
        {
            switch (name)
            {
                case Context.NotificationService:
                    return _notificationManager ?? (_notificationManager = new NotificationManager());
                case Context.InputMethodService:
                    return _inputMethodManager;
                case Context.LayoutInflaterService:
                    return new Android.Views.LayoutInflater(context);
            }
            // Any other service name gives null in this stub, including services Android does
            // provide, such as the connectivity or alarm service, which Android would return.
            return null;
        }

        static readonly HashSet<string> _granted = new HashSet<string>();

        /// <summary>Permissions start denied; the user grants each one when the app asks for it.</summary>
        public static Android.Content.PM.Permission PermissionState(string permission)
        {
            lock (_lock)
                return _granted.Contains(permission) ? Android.Content.PM.Permission.Granted : Android.Content.PM.Permission.Denied;
        }

        public static Android.Content.PM.Permission Grant(string permission)
        {
            lock (_lock)
                _granted.Add(permission);
            // The permission is always recorded and reported as granted in this stub, while on
            // Android the user can deny the request and the result would be Denied.
            return Android.Content.PM.Permission.Granted;
        }

        #region Activities

        /// <summary>Starts the intent's activity after the current UI callback, as Android does.</summary>
        public static void StartActivity(Context from, Intent intent, int requestCode)
        {
            if (intent == null)
                throw new ArgumentNullException(nameof(intent));
            var caller = from?.OwnerActivity;
            MainThread.Post(() => Launch(intent, caller, requestCode));
        }

        /// <summary>Creates the activity and brings it on screen: OnCreate, OnStart, OnResume.</summary>
        public static void Launch(Intent intent, Activity caller, int requestCode)
        {
            if (intent.ComponentType == null)
            {
                // In this stub an intent with no activity type is only noted as text in Messages.
                // Android would instead resolve it to a matching activity of another app, or throw
                // ActivityNotFoundException when none matches.
                Messages.Add("INTENT " + intent.Action + (intent.Data != null ? " " + intent.Data : ""));
                return;
            }
            var previous = TopActivity;
            if (intent.Flags.HasFlag(ActivityFlags.ClearTask))
            {
                foreach (var a in Activities.ToList())
                    Remove(a);
                previous = null;
            }
            else if (intent.Flags.HasFlag(ActivityFlags.ClearTop))
            {
                int index = Activities.FindLastIndex(a => a.GetType() == intent.ComponentType);
                if (index >= 0)
                {
                    foreach (var a in Activities.Skip(index).ToList())
                        Remove(a);
                    previous = TopActivity;
                }
            }
            if (previous != null && previous.State == ActivityState.Resumed)
                previous.PerformPause();

            var activity = (Activity)Activator.CreateInstance(intent.ComponentType, true);
            activity.Caller = caller;
            activity.RequestCode = requestCode;
            Activities.Add(activity);
            activity.PerformCreate();
            if (activity.IsFinishing)
            {
                Activities.Remove(activity);
                activity.PerformDestroy();
                if (previous != null)
                    Resume(previous);
                return;
            }
            activity.PerformStart();
            activity.PerformResume();

            if (previous != null && Activities.Contains(previous) && previous.State != ActivityState.Stopped)
            {
                previous.PerformStop();
                if (IsNoHistory(previous))
                {
                    Activities.Remove(previous);
                    previous.IsFinishing = true;
                    previous.PerformDestroy();
                }
            }
        }

        static bool IsNoHistory(Activity activity)
        {
            var attribute = (ActivityAttribute)Attribute.GetCustomAttribute(activity.GetType(), typeof(ActivityAttribute));
            return attribute != null && attribute.NoHistory;
        }

        static void Resume(Activity activity)
        {
            if (activity.State == ActivityState.Stopped)
                activity.PerformRestart();
            else if (activity.State == ActivityState.Created)
                activity.PerformStart();
            if (activity.State != ActivityState.Resumed)
                activity.PerformResume();
        }

        static void Remove(Activity activity)
        {
            Activities.Remove(activity);
            activity.IsFinishing = true;
            if (activity.State == ActivityState.Resumed)
                activity.PerformPause();
            if (activity.State == ActivityState.Paused || activity.State == ActivityState.Started)
                activity.PerformStop();
            if (activity.State != ActivityState.Destroyed)
                activity.PerformDestroy();
        }

        /// <summary>Closes the activity after the current UI callback; the one below comes back.</summary>
        public static void Finish(Activity activity)
        {
            if (activity.IsFinishing)
                return;
            activity.IsFinishing = true;
            MainThread.Post(() =>
            {
                if (!Activities.Contains(activity))
                {
                    if (activity.State != ActivityState.Destroyed && activity.State != ActivityState.Initialized)
                        Remove(activity);
                    return;
                }
                bool wasTop = TopActivity == activity;
                if (activity.State == ActivityState.Resumed)
                    activity.PerformPause();
                Activities.Remove(activity);
                var below = TopActivity;
                if (wasTop && below != null)
                {
                    if (activity.Caller == below && activity.RequestCode >= 0)
                        below.PerformActivityResult(activity.RequestCode, activity.ResultCode, null);
                    Resume(below);
                }
                if (activity.State == ActivityState.Paused || activity.State == ActivityState.Started || activity.State == ActivityState.Created)
                    activity.PerformStop();
                activity.PerformDestroy();
            });
        }

        #endregion Activities

        #region Dialogs and messages

        public static void ShowDialog(Dialog dialog)
        {
            Dialogs.Remove(dialog);
            Dialogs.Add(dialog);
        }

        public static void RemoveDialog(Dialog dialog) => Dialogs.Remove(dialog);

        public static void DismissDialogsOf(Activity activity)
        {
            // As on Android, the window goes with the activity without a dismiss (a leaked window).
            foreach (var dialog in Dialogs.Where(d => d.Owner == activity).ToList())
                Dialogs.Remove(dialog);
        }

        /// <summary>The dialogs on screen over the current activity, bottom first.</summary>
        public static List<Dialog> VisibleDialogs()
        {
            var top = TopActivity;
            return Dialogs.Where(d => d.IsShowing && (d.Owner == null || d.Owner == top)).ToList();
        }

        /// <summary>The snackbars on screen: a bar is drawn in its activity's view, so only while that activity is in front.</summary>
        public static List<Android.Support.Design.Widget.Snackbar> VisibleSnackbars()
        {
            var top = TopActivity;
            return Snackbars.Where(s => s.IsShown && (s.Owner == null || s.Owner == top)).ToList();
        }

        #endregion Dialogs and messages

        #region Notifications

        public static void Notify(int id, Notification notification)
        {
            lock (_lock)
            {
                Notifications.RemoveAll(n => n.Key == id);
                Notifications.Add(new KeyValuePair<int, Notification>(id, notification));
            }
        }

        public static void CancelNotification(int id)
        {
            lock (_lock)
                Notifications.RemoveAll(n => n.Key == id);
        }

        /// <summary>A tap on the notification: sends its content intent and clears it when auto-cancel.</summary>
        public static void TapNotification(int id)
        {
            Notification notification;
            lock (_lock)
                notification = Notifications.FirstOrDefault(n => n.Key == id).Value;
            if (notification == null)
                throw new InvalidOperationException("no notification " + id);
            if (notification.AutoCancel)
                CancelNotification(id);
            notification.ContentIntent?.Send();
        }

        #endregion Notifications

        /// <summary>Forgets all state of a previous run (activities, dialogs, notifications, messages).</summary>
        public static void Reset()
        {
            foreach (var a in Activities.ToList())
            {
                try { Remove(a); } catch { }
            }
            Activities.Clear();
            Dialogs.Clear();
            lock (_lock)
                Notifications.Clear();
            Messages.Clear();
            Snackbars.Clear();
            Application = null;
        }
    }
}
