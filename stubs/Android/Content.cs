// Stand-in for Mono.Android's Android.Content: Context, ContextWrapper, Intent, ActivityFlags and the dialog
// interface types; a Context resolves strings, colours and system services from the app's resources and
// the stand-in phone (Android.StandIn.Device).
using System;
using Android.App;
using Android.StandIn;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";

        static readonly Android.Content.Res.Resources _resources = new Android.Content.Res.Resources();

        protected Context()
        {
            AppResources.EnsureLoaded(GetType());
        }

        public virtual string GetString(int resId) => AppResources.GetString(resId);

        public virtual void StartActivity(Intent intent) => Device.StartActivity(this, intent, -1);

        public virtual Context ApplicationContext => Device.Application;

        public virtual string PackageName => Device.PackageName;

        public virtual Android.Content.Res.Resources Resources => _resources;

        public virtual Java.Lang.Object GetSystemService(string name) => Device.GetSystemService(this, name);


        /// <summary>The activity this context belongs to, if any (an activity, or a wrapper around one).</summary>
        internal virtual Activity OwnerActivity => Device.TopActivity;
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper() { }
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTask = 0x8000,
        ClearTop = 0x4000000,
        NewTask = 0x10000000,
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionMain = "android.intent.action.MAIN";

        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        /// <summary>The activity class this explicit intent starts.</summary>
        public Type ComponentType { get; set; }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public ActivityFlags Flags { get; set; }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        /// <summary>
        /// The text names only the activity class, or the action and data. Android's
        /// Intent.toString uses its own field-labelled format.
        /// </summary>
        public override string ToString()
        {
            if (ComponentType != null)
                return "Intent { " + ComponentType.Name + " }";
            return "Intent { " + Action + (Data != null ? " " + Data : "") + " }";
        }
    }

    public interface IDialogInterface
    {
        void Dismiss();
        void Cancel();
    }

    public class DialogClickEventArgs : EventArgs { }

    public static class DialogInterface
    {
        public const int ButtonPositive = -1;
        public const int ButtonNegative = -2;
    }
}
