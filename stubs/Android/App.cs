// Stand-in for Mono.Android's Android.App: Activity (with its lifecycle), Application, Service, Dialog,
// AlertDialog, ProgressDialog, notifications and pending intents, and the manifest attributes
// ([Activity], [Application], [Service], [IntentFilter]).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.StandIn;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    #region Attributes

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ServiceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class IntentFilterAttribute : Attribute
    {
        /// <summary>
        /// The actions are ignored here; in Xamarin.Android this attribute adds an intent filter to
        /// the generated manifest.
        /// </summary>
        public IntentFilterAttribute(string[] actions) { }
    }

    #endregion Attributes

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
    }

    internal enum ActivityState
    {
        Initialized,
        Created,
        Started,
        Resumed,
        Paused,
        Stopped,
        Destroyed,
    }

    public class Activity : ContextThemeWrapper
    {
        internal ActivityState State = ActivityState.Initialized;
        internal Activity Caller;
        internal int RequestCode = -1;
        internal Result ResultCode = Result.Canceled;
        internal IMenu OptionsMenu;
        bool _menuPending;
        FrameLayout _content;
        string _title;

        public bool IsFinishing { get; internal set; }

        public bool IsDestroyed => State == ActivityState.Destroyed;

        public virtual LayoutInflater LayoutInflater => new LayoutInflater(this);

        public virtual MenuInflater MenuInflater => new MenuInflater();

        internal override Activity OwnerActivity => this;

        public override Context ApplicationContext => Device.Application;

        public string Title
        {
            get => _title ?? Label;
            set => _title = value;
        }

        /// <summary>The [Activity(Label)] of the class.</summary>
        internal string Label => ((ActivityAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ActivityAttribute)))?.Label;

        internal FrameLayout ContentFrame
        {
            get
            {
                if (_content == null)
                    _content = new FrameLayout(this) { IdName = "content" };
                return _content;
            }
        }

        public virtual void SetContentView(int layoutResID)
        {
            ContentFrame.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, ContentFrame, true);
        }

        public virtual View FindViewById(int id) => ContentFrame.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => ContentFrame.FindViewById<T>(id);

        public void RunOnUiThread(Action action) => MainThread.Run(action);

        public override void StartActivity(Intent intent) => Device.StartActivity(this, intent, -1);

        public virtual void StartActivityForResult(Intent intent, int requestCode) => Device.StartActivity(this, intent, requestCode);

        public void SetResult(Result resultCode)
        {
            ResultCode = resultCode;
        }

        public virtual void Finish() => Device.Finish(this);

        public virtual void OnBackPressed() => Finish();

        public void InvalidateOptionsMenu()
        {
            if (_menuPending)
                return;
            _menuPending = true;
            MainThread.Post(() =>
            {
                _menuPending = false;
                if (State == ActivityState.Resumed || State == ActivityState.Started)
                    BuildOptionsMenu();
            });
        }

        internal void BuildOptionsMenu()
        {
            var menu = new Menu();
            OnCreateOptionsMenu(menu);
            CreateFragmentMenus(menu);
            OnPrepareOptionsMenu(menu);
            OptionsMenu = menu;
        }

        internal virtual void CreateFragmentMenus(IMenu menu) { }

        internal virtual bool FragmentsItemSelected(IMenuItem item) => false;

        /// <summary>Picks an options-menu item as a tap on it would: the activity first, then its fragments.</summary>
        internal void SelectOptionsItem(IMenuItem item)
        {
            if (!OnOptionsItemSelected(item))
                FragmentsItemSelected(item);
        }

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;

        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }

        #region Lifecycle

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPostResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        internal virtual void PerformCreate()
        {
            State = ActivityState.Created;
            // Always passes null, unlike Android, which passes the saved state bundle when an
            // activity is recreated.
            OnCreate(null);
        }

        internal virtual void PerformStart()
        {
            State = ActivityState.Started;
            OnStart();
        }

        internal void PerformRestart()
        {
            OnRestart();
            PerformStart();
        }

        internal virtual void PerformResume()
        {
            State = ActivityState.Resumed;
            OnResume();
            OnPostResume();
            InvalidateOptionsMenu();
        }

        internal virtual void PerformPause()
        {
            State = ActivityState.Paused;
            OnPause();
        }

        internal virtual void PerformStop()
        {
            // The bundle filled here is thrown away, whereas Android keeps it and can hand it back
            // to OnCreate.
            OnSaveInstanceState(new Bundle());
            State = ActivityState.Stopped;
            OnStop();
        }

        internal virtual void PerformDestroy()
        {
            State = ActivityState.Destroyed;
            OnDestroy();
            Device.DismissDialogsOf(this);
            Device.Snackbars.RemoveAll(s => s.Owner == this);
        }

        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        #endregion Lifecycle
    }

    /// <summary>The framework (non-support) fragment manager; the app names the type only.</summary>
    public class FragmentManager : Java.Lang.Object
    {
    }

    public class Application : ContextWrapper
    {
        public Application() { }

        public Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }

        public override Context ApplicationContext => this;

        public virtual void OnCreate() { }
    }

    public abstract class Service : ContextWrapper
    {
        protected Service() { }

        public virtual void OnCreate() { }
    }

    #region Dialogs

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        bool _cancelable = true;
        bool _dismissed;
        FrameLayout _content;

        public Dialog(Context context)
        {
            Context = context;
            Owner = context?.OwnerActivity ?? Device.TopActivity;
            Window = new Window();
        }

        public Context Context { get; }

        internal Activity Owner { get; }

        public Window Window { get; }

        public bool IsShowing { get; private set; }

        internal bool Cancelable => _cancelable;

        internal FrameLayout Content
        {
            get
            {
                if (_content == null)
                    _content = new FrameLayout(Context) { IdName = "dialog_content" };
                return _content;
            }
        }

        internal string TitleText { get; set; }

        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;

        /// <summary>
        /// Always returns true and changes nothing, while Android applies the feature to the
        /// dialog's window.
        /// </summary>
        public bool RequestWindowFeature(int featureId) => true;

        public void SetTitle(string title) => TitleText = title;

        public void SetContentView(View view)
        {
            Content.RemoveAllViews();
            Content.AddView(view);
        }

        public void SetCancelable(bool flag) => _cancelable = flag;

        /// <summary>
        /// Ignored in this stub; on Android it decides whether a touch outside the window cancels
        /// the dialog.
        /// </summary>
        public void SetCanceledOnTouchOutside(bool cancel) { }

        public virtual void Show()
        {
            _dismissed = false;
            if (IsShowing)
                return;
            IsShowing = true;
            Device.ShowDialog(this);
        }

        public void Hide()
        {
            IsShowing = false;
        }

        public virtual void Dismiss()
        {
            if (_dismissed)
                return;
            _dismissed = true;
            IsShowing = false;
            Device.RemoveDialog(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
            OnDismissed();
        }

        public void Cancel()
        {
            if (_dismissed)
                return;
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        internal Action OnDismissed = () => { };
    }

    public class AlertDialog : Dialog
    {
        internal readonly Dictionary<int, (string Text, EventHandler<DialogClickEventArgs> Handler)> Buttons =
            new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();

        protected internal AlertDialog(Context context) : base(context) { }

        internal string MessageText { get; set; }

        public void SetMessage(string message) => MessageText = message;

        /// <summary>A tap on one of the buttons: runs its handler, then closes the dialog.</summary>
        internal void Click(int which)
        {
            if (Buttons.TryGetValue(which, out var button))
                button.Handler?.Invoke(this, new DialogClickEventArgs());
            Dismiss();
        }

        public class Builder : Java.Lang.Object
        {
            readonly Context _context;
            string _title;
            string _message;
            readonly Dictionary<int, (string, EventHandler<DialogClickEventArgs>)> _buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();

            public Builder(Context context) { _context = context; }

            public Builder SetTitle(string title) { _title = title; return this; }
            public Builder SetMessage(string message) { _message = message; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { _buttons[DialogInterface.ButtonPositive] = (text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { _buttons[DialogInterface.ButtonNegative] = (text, handler); return this; }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(_context);
                dialog.TitleText = _title;
                dialog.MessageText = _message;
                foreach (var pair in _buttons)
                    dialog.Buttons[pair.Key] = pair.Value;
                return dialog;
            }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }

        public bool Indeterminate { get; set; }
    }

    #endregion Dialogs

    #region Notifications

    public class Notification : Java.Lang.Object
    {
        internal string Title;
        internal string Text;
        internal bool AutoCancel;
        internal PendingIntent ContentIntent;
    }

    public enum NotificationImportance
    {
        High = 4,
    }

    public class NotificationChannel : Java.Lang.Object
    {
        /// <summary>
        /// The id, name and importance are ignored.
        /// </summary>
        public NotificationChannel(string id, string name, NotificationImportance importance) { }
    }

    /// <summary>The status bar: notifications shown by id; the host prints them and taps them.</summary>
    public class NotificationManager : Java.Lang.Object
    {
        internal NotificationManager() { }

        public void Notify(int id, Notification notification) => Device.Notify(id, notification);

        /// <summary>
        /// Does nothing here, unlike Android, where it registers the channel with the system.
        /// </summary>
        public void CreateNotificationChannel(NotificationChannel channel) { }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 0x40000000,
    }

    public sealed class PendingIntent : Java.Lang.Object
    {
        readonly Intent _intent;
        readonly PendingIntentFlags _flags;
        bool _sent;

        PendingIntent(Intent intent, PendingIntentFlags flags)
        {
            _intent = intent;
            _flags = flags;
        }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            // Returns a new object on every call and ignores the context and requestCode; Android
            // can instead return an existing matching PendingIntent.
            return new PendingIntent(intent, flags);
        }

        /// <summary>Starts the intent's activity; a OneShot intent works once only.</summary>
        public void Send()
        {
            if (_sent && _flags.HasFlag(PendingIntentFlags.OneShot))
                throw new CanceledException();
            _sent = true;
            Device.StartActivity(null, _intent, -1);
        }

        public class CanceledException : System.Exception
        {
            public CanceledException() : base("PendingIntent was canceled") { }
        }
    }

    #endregion Notifications
}
