// Stand-in for Mono.Android's Android.Content: Context, ContextWrapper, Intent, ActivityFlags and the dialog
// interface types; a Context resolves strings, colours and system services from the app's resources and
// the stand-in phone (Android.StandIn.Device).
using System;
using System.Collections.Generic;
using Android.App;
using Android.StandIn;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";
        public const string LocationService = "location";
        public const string VibratorService = "vibrator";

        static readonly Android.Content.Res.Resources _resources = new Android.Content.Res.Resources();

        protected Context()
        {
            AppResources.EnsureLoaded(GetType());
        }

        public virtual string GetString(int resId) => AppResources.GetString(resId);

        public string GetString(int resId, params Java.Lang.Object[] formatArgs)
        {
            var args = new object[formatArgs?.Length ?? 0];
            for (int i = 0; i < args.Length; i++)
                args[i] = formatArgs[i]?.Unwrap();
            return JavaFormat.Format(GetString(resId), args);
        }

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
        Context _base;

        public ContextWrapper() { }

        public ContextWrapper(Context baseContext) { _base = baseContext; }

        public Context BaseContext => _base;

        internal override Activity OwnerActivity => _base != null ? _base.OwnerActivity : base.OwnerActivity;
    }

    /// <summary>Formats Java-style "%s", "%d", "%1$s" patterns with .NET values.</summary>
    internal static class JavaFormat
    {
        public static string Format(string pattern, object[] args)
        {
            var result = new System.Text.StringBuilder();
            int next = 0;
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                if (c != '%' || i + 1 >= pattern.Length)
                {
                    result.Append(c);
                    continue;
                }
                int j = i + 1;
                if (pattern[j] == '%')
                {
                    result.Append('%');
                    i = j;
                    continue;
                }
                int index = -1;
                int k = j;
                while (k < pattern.Length && char.IsDigit(pattern[k]))
                    k++;
                if (k < pattern.Length && pattern[k] == '$' && k > j)
                {
                    index = int.Parse(pattern.Substring(j, k - j)) - 1;
                    j = k + 1;
                }
                while (j < pattern.Length && !char.IsLetter(pattern[j]))
                    j++;
                if (j >= pattern.Length)
                {
                    result.Append(pattern.Substring(i));
                    break;
                }
                var arg = index >= 0 ? (index < args.Length ? args[index] : null) : (next < args.Length ? args[next++] : null);
                result.Append(Convert.ToString(arg, System.Globalization.CultureInfo.InvariantCulture));
                i = j;
            }
            return result.ToString();
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        ReorderToFront = 0x20000,
        ClearTask = 0x8000,
        ClearTop = 0x4000000,
        NewTask = 0x10000000,
        SingleTop = 0x20000000,
        NoHistory = 0x40000000,
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionCall = "android.intent.action.CALL";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";

        readonly Dictionary<string, object> _extras = new Dictionary<string, object>();

        public Intent() { }

        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        public Intent(string action)
        {
            Action = action;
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

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent PutExtra(string name, string value) { _extras[name] = value; return this; }
        public Intent PutExtra(string name, int value) { _extras[name] = value; return this; }
        public Intent PutExtra(string name, long value) { _extras[name] = value; return this; }
        public Intent PutExtra(string name, bool value) { _extras[name] = value; return this; }
        public Intent PutExtra(string name, double value) { _extras[name] = value; return this; }

        public bool HasExtra(string name) => _extras.ContainsKey(name);
        public string GetStringExtra(string name) => _extras.TryGetValue(name, out var v) ? v as string : null;
        public int GetIntExtra(string name, int defaultValue) => _extras.TryGetValue(name, out var v) && v is int i ? i : defaultValue;
        public long GetLongExtra(string name, long defaultValue) => _extras.TryGetValue(name, out var v) && v is long l ? l : defaultValue;
        public bool GetBooleanExtra(string name, bool defaultValue) => _extras.TryGetValue(name, out var v) && v is bool b ? b : defaultValue;
        public double GetDoubleExtra(string name, double defaultValue) => _extras.TryGetValue(name, out var v) && v is double d ? d : defaultValue;

        public Android.OS.Bundle Extras
        {
            get
            {
                if (_extras.Count == 0)
                    return null;
                var bundle = new Android.OS.Bundle();
                foreach (var pair in _extras)
                    bundle.Put(pair.Key, pair.Value);
                return bundle;
            }
        }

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

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public static class DialogInterface
    {
        public const int ButtonPositive = -1;
        public const int ButtonNegative = -2;
        public const int ButtonNeutral = -3;
    }
}
