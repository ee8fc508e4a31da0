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
        public string Name { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public string Theme { get; set; }
        public int Icon { get; set; }
        public string RoundIcon { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public bool Exported { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
        public string Name { get; set; }
        public string Theme { get; set; }
        public bool AllowBackup { get; set; }
        public bool Debuggable { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ServiceAttribute : Attribute
    {
        public string Name { get; set; }
        public bool Exported { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string DataHost { get; set; }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class UsesPermissionAttribute : Attribute
    {
        public UsesPermissionAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    #endregion Attributes

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
        FirstUser = 1,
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
        internal Intent ResultData;
        internal IMenu OptionsMenu;
        bool _menuPending;
        FrameLayout _content;
        string _title;

        public Activity()
        {
            Window = new Window(this);
        }

        public Activity(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : this() { }

        public Intent Intent { get; set; }

        public Window Window { get; }

        public bool IsFinishing { get; internal set; }

        public bool IsDestroyed => State == ActivityState.Destroyed;

        public virtual LayoutInflater LayoutInflater => new LayoutInflater(this);

        public virtual MenuInflater MenuInflater => new MenuInflater(this);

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

        public virtual void SetContentView(View view)
        {
            ContentFrame.RemoveAllViews();
            ContentFrame.AddView(view);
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

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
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
            var menu = new Menu(this);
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
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        internal virtual void PerformCreate()
        {
            State = ActivityState.Created;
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

        internal void PerformNewIntent(Intent intent)
        {
            Intent = intent;
            OnNewIntent(intent);
        }

        #endregion Lifecycle
    }

    /// <summary>The framework (non-support) fragment manager; 004 names the type only.</summary>
    public class FragmentManager : Java.Lang.Object
    {
        internal FragmentManager() { }
    }

    public class Application : ContextWrapper
    {
        public Application() { }

        public Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }

        /// <summary>The running application (Application.Context).</summary>
        public static Context Context => Device.Application;

        public override Context ApplicationContext => this;

        public virtual void OnCreate() { }

        public virtual void OnTerminate() { }

        public virtual void OnLowMemory() { }
    }

    public abstract class Service : ContextWrapper
    {
        protected Service() { }

        protected Service(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) { }

        public virtual void OnCreate() { }

        public virtual void OnDestroy() { }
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
            Window = new Window(context);
        }

        public Dialog(Context context, int themeResId) : this(context) { }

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
        public event EventHandler ShowEvent;

        public bool RequestWindowFeature(int featureId) => true;

        public void SetTitle(string title) => TitleText = title;

        public void SetTitle(int titleId) => TitleText = Context.GetString(titleId);

        public void SetContentView(View view)
        {
            Content.RemoveAllViews();
            Content.AddView(view);
        }

        public void SetContentView(int layoutResID)
        {
            Content.RemoveAllViews();
            new LayoutInflater(Context).Inflate(layoutResID, Content, true);
        }

        public T FindViewById<T>(int id) where T : View => Content.FindViewById<T>(id);

        public void SetCancelable(bool flag) => _cancelable = flag;

        public void SetCanceledOnTouchOutside(bool cancel) { }

        public virtual void Show()
        {
            _dismissed = false;
            if (IsShowing)
                return;
            IsShowing = true;
            Device.ShowDialog(this);
            ShowEvent?.Invoke(this, EventArgs.Empty);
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

        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => Buttons[whichButton] = (text, handler);

        /// <summary>A tap on one of the buttons: runs its handler, then closes the dialog.</summary>
        internal void Click(int which)
        {
            if (Buttons.TryGetValue(which, out var button))
                button.Handler?.Invoke(this, new DialogClickEventArgs(which));
            Dismiss();
        }

        public class Builder : Java.Lang.Object
        {
            readonly Context _context;
            string _title;
            string _message;
            bool _cancelable = true;
            View _view;
            readonly Dictionary<int, (string, EventHandler<DialogClickEventArgs>)> _buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();

            public Builder(Context context) { _context = context; }

            public Builder(Context context, int themeResId) : this(context) { }

            public Builder SetTitle(string title) { _title = title; return this; }
            public Builder SetTitle(int titleId) { _title = _context.GetString(titleId); return this; }
            public Builder SetMessage(string message) { _message = message; return this; }
            public Builder SetMessage(int messageId) { _message = _context.GetString(messageId); return this; }
            public Builder SetCancelable(bool cancelable) { _cancelable = cancelable; return this; }
            public Builder SetView(View view) { _view = view; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { _buttons[DialogInterface.ButtonPositive] = (text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { _buttons[DialogInterface.ButtonNegative] = (text, handler); return this; }
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { _buttons[DialogInterface.ButtonNeutral] = (text, handler); return this; }

            /// <summary>Makes the dialog object (the support library's builder makes its own kind).</summary>
            internal Func<Context, AlertDialog> Factory = context => new AlertDialog(context);

            public AlertDialog Create()
            {
                var dialog = Factory(_context);
                dialog.TitleText = _title;
                dialog.MessageText = _message;
                dialog.SetCancelable(_cancelable);
                if (_view != null)
                    dialog.SetContentView(_view);
                foreach (var pair in _buttons)
                    dialog.Buttons[pair.Key] = pair.Value;
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }

    public enum ProgressDialogStyle
    {
        Spinner = 0,
        Horizontal = 1,
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }

        public bool Indeterminate { get; set; }

        public int Progress { get; set; }

        public int Max { get; set; } = 100;

        public void SetProgressStyle(ProgressDialogStyle style) { }

        public static ProgressDialog Show(Context context, string title, string message)
        {
            var dialog = new ProgressDialog(context);
            dialog.SetTitle(title);
            dialog.SetMessage(message);
            dialog.Show();
            return dialog;
        }
    }

    #endregion Dialogs

    #region Notifications

    public class Notification : Java.Lang.Object
    {
        internal string Title;
        internal string Text;
        internal int SmallIcon;
        internal bool AutoCancel;
        internal PendingIntent ContentIntent;
        internal string ChannelId;
        internal long[] Vibrate;
        internal Android.Net.Uri Sound;
    }

    public enum NotificationImportance
    {
        None = 0,
        Min = 1,
        Low = 2,
        Default = 3,
        High = 4,
        Max = 5,
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public string Description { get; set; }
        public void EnableVibration(bool vibration) { }
        public void EnableLights(bool lights) { }
        public void SetVibrationPattern(long[] pattern) { }
        public void SetSound(Android.Net.Uri sound, Android.Media.AudioAttributes audioAttributes) { }
    }

    /// <summary>The status bar: notifications shown by id; the host prints them and taps them.</summary>
    public class NotificationManager : Java.Lang.Object
    {
        internal NotificationManager() { }

        public void Notify(int id, Notification notification) => Device.Notify(id, notification);

        public void Cancel(int id) => Device.CancelNotification(id);

        public void CancelAll() => Device.CancelAllNotifications();

        public void CreateNotificationChannel(NotificationChannel channel) => Device.Channels[channel.Id] = channel;
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 0x40000000,
        NoCreate = 0x20000000,
        CancelCurrent = 0x10000000,
        UpdateCurrent = 0x8000000,
        Immutable = 0x4000000,
    }

    public sealed class PendingIntent : Java.Lang.Object
    {
        readonly Context _context;
        readonly Intent _intent;
        readonly PendingIntentFlags _flags;
        bool _sent;

        PendingIntent(Context context, Intent intent, PendingIntentFlags flags)
        {
            _context = context;
            _intent = intent;
            _flags = flags;
        }

        internal Intent Intent => _intent;

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            return new PendingIntent(context, intent, flags);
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

namespace Android.Media
{
    public class AudioAttributes : Java.Lang.Object { }
}
