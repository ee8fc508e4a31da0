// Stand-in for Mono.Android's small namespaces: Android (Manifest), Android.OS, Android.Util, Android.Text,
// Android.Net, Android.Graphics, Android.Locations, Android.Content.PM, Android.Content.Res,
// Android.Animation and Android.Webkit: the members 004_RendaVanDroid calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Android.StandIn;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string CallPhone = "android.permission.CALL_PHONE";
            public const string Internet = "android.permission.INTERNET";
        }
    }
}

namespace Android.OS
{
    public interface IBinder { }

    internal sealed class WindowToken : IBinder { }

    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public void PutString(string key, string value) => _values[key] = value;
        public void PutInt(string key, int value) => _values[key] = value;
        public void PutBoolean(string key, bool value) => _values[key] = value;
        public string GetString(string key) => _values.TryGetValue(key, out var v) ? v as string : null;
        public int GetInt(string key, int defaultValue = 0) => _values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public bool GetBoolean(string key, bool defaultValue = false) => _values.TryGetValue(key, out var v) && v is bool b ? b : defaultValue;
        public bool ContainsKey(string key) => _values.ContainsKey(key);
        internal void Put(string key, object value) => _values[key] = value;
        internal object Get(string key) => _values.TryGetValue(key, out var v) ? v : null;
    }

    public enum BuildVersionCodes
    {
        Lollipop = 21,
        M = 23,
        N = 24,
        O = 26,
        P = 28,
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
        public static string Manufacturer => "StandIn";
        public static string Model => "Phone";
    }

    public class Handler : Java.Lang.Object
    {
        public Handler() { }
        public Handler(Looper looper) { }
        public bool Post(Action action) { MainThread.Post(action); return true; }
        public bool PostDelayed(Action action, long delayMillis) { MainThread.PostDelayed(action, delayMillis); return true; }
    }

    public sealed class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();
    }
}

namespace Android.Util
{
    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; } = 2f;
        public int DensityDpi { get; set; } = 320;
        public int WidthPixels { get; set; } = 720;
        public int HeightPixels { get; set; } = 1280;
        public float ScaledDensity { get; set; } = 2f;
    }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            return unit == ComplexUnitType.Px ? value : value * (unit == ComplexUnitType.Sp ? metrics.ScaledDensity : metrics.Density);
        }
    }

    public static class Log
    {
        public static int Debug(string tag, string message) { System.Diagnostics.Debug.WriteLine(tag + ": " + message); return 0; }
        public static int Info(string tag, string message) => Debug(tag, message);
        public static int Warn(string tag, string message) => Debug(tag, message);
        public static int Error(string tag, string message) => Debug(tag, message);
    }
}

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
        {
            Text = text;
            Start = start;
            BeforeCount = before;
            AfterCount = after;
        }
        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }

    public interface IEditable : Java.Lang.ICharSequence { }

    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        ClassPhone = 3,
        TextVariationPassword = 0x80,
        TextVariationEmailAddress = 0x20,
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string _text;

        Uri(string text) { _text = text; _value = text; }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public string Scheme
        {
            get { int i = _text.IndexOf(':'); return i > 0 ? _text.Substring(0, i) : null; }
        }

        public override string ToString() => _text;
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        readonly int _argb;

        public Color(int argb) { _argb = argb; }

        public Color(int r, int g, int b) : this(255, r, g, b) { }

        public Color(int a, int r, int g, int b) { _argb = (a & 255) << 24 | (r & 255) << 16 | (g & 255) << 8 | (b & 255); }

        public byte A => (byte)(_argb >> 24);
        public byte R => (byte)(_argb >> 16);
        public byte G => (byte)(_argb >> 8);
        public byte B => (byte)_argb;

        public int ToArgb() => _argb;

        public static Color ParseColor(string colorString)
        {
            var s = (colorString ?? "").Trim();
            if (s.StartsWith("#"))
            {
                var hex = s.Substring(1);
                if (hex.Length == 3 || hex.Length == 4)
                {
                    var expanded = "";
                    foreach (var c in hex)
                        expanded += new string(c, 2);
                    hex = expanded;
                }
                if (uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v))
                {
                    if (hex.Length == 6)
                        return new Color(unchecked((int)(0xFF000000 | v)));
                    if (hex.Length == 8)
                        return new Color(unchecked((int)v));
                }
            }
            switch (s.ToLowerInvariant())
            {
                case "black": return Black;
                case "white": return White;
                case "red": return Red;
                case "green": return Green;
                case "blue": return Blue;
                case "gray": case "grey": return Gray;
                case "transparent": return Transparent;
            }
            throw new Java.Lang.Exception("Unknown color: " + colorString);
        }

        public static Color Rgb(int red, int green, int blue) => new Color(255, red, green, blue);
        public static Color Argb(int alpha, int red, int green, int blue) => new Color(alpha, red, green, blue);

        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color Green => new Color(unchecked((int)0xFF00FF00));
        public static Color Blue => new Color(unchecked((int)0xFF0000FF));
        public static Color Gray => new Color(unchecked((int)0xFF888888));
        public static Color DarkGray => new Color(unchecked((int)0xFF444444));
        public static Color LightGray => new Color(unchecked((int)0xFFCCCCCC));
        public static Color Transparent => new Color(0);

        public static explicit operator int(Color color) => color._argb;

        public override string ToString() => "#" + ((uint)_argb).ToString("X8");
    }

    public class Bitmap : Java.Lang.Object
    {
        internal Bitmap(byte[] data) { Data = data; }
        internal byte[] Data { get; }
        public int Width => 0;
        public int Height => 0;
    }

    public static class BitmapFactory
    {
        /// <summary>Keeps the bytes; an empty or missing array decodes to null, as on Android.</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            if (data == null || length <= 0 || offset < 0 || offset + length > data.Length)
                return null;
            var bytes = new byte[length];
            Array.Copy(data, offset, bytes, 0, length);
            return new Bitmap(bytes);
        }
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3,
    }

    public sealed class Typeface : Java.Lang.Object
    {
        Typeface(string name) { Name = name; }
        internal string Name { get; }
        public static Typeface Default { get; } = new Typeface("default");
        public static Typeface DefaultBold { get; } = new Typeface("default-bold");
        public static Typeface SansSerif { get; } = new Typeface("sans-serif");
        public static Typeface Serif { get; } = new Typeface("serif");
        public static Typeface Monospace { get; } = new Typeface("monospace");
    }

    public static class PorterDuff
    {
        public enum Mode
        {
            Clear,
            Src,
            SrcIn,
            SrcAtop,
            Multiply,
        }
    }

    public class PorterDuffColorFilter : Java.Lang.Object
    {
        public PorterDuffColorFilter(Color color, PorterDuff.Mode mode) { }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object { }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Android.Graphics.Color color) { Color = color; }
        public Android.Graphics.Color Color { get; set; }
    }
}

namespace Android.Locations
{
    using System.IO;
    using System.Linq;
    using System.Text.Json;

    /// <summary>A geocoded address: the members the app reads.</summary>
    public class Address : Java.Lang.Object
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Thoroughfare { get; set; }
        public string SubThoroughfare { get; set; }
        public string PostalCode { get; set; }
        public string Locality { get; set; }
    }

    /// <summary>
    /// Stands in for Android's Geocoder and the geocoding service behind it: a small address table,
    /// addresses.json beside this assembly (the seeded carriers' and departments' addresses and the
    /// streets at the seeded positions). A name lookup finds the entries whose street, number, zip code
    /// and city all appear as words in the query (case-insensitive); a position lookup finds the entries
    /// within 300 m, nearest first. Nothing found is an empty list. The answer comes after the current UI
    /// callback, as a lookup over the network would.
    /// </summary>
    public sealed class Geocoder : Java.Lang.Object
    {
        const double RadiusMetres = 300;

        static readonly Lazy<List<Entry>> Table = new Lazy<List<Entry>>(() => JsonSerializer.Deserialize<List<Entry>>(
            File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Geocoder).Assembly.Location), "addresses.json")),
            new JsonSerializerOptions { ReadCommentHandling = JsonCommentHandling.Skip }));

        public Geocoder(Android.Content.Context context) { }

        public static bool IsPresent => true;

        public Task<IList<Address>> GetFromLocationAsync(double latitude, double longitude, int maxResults)
        {
            var near = Table.Value.Select(e => (Entry: e, Metres: Metres(latitude, longitude, e.Latitude, e.Longitude)))
                .Where(p => p.Metres <= RadiusMetres).OrderBy(p => p.Metres).Select(p => p.Entry);
            return Answer(near, maxResults);
        }

        public Task<IList<Address>> GetFromLocationNameAsync(string locationName, int maxResults)
        {
            var words = " " + string.Join(" ", (locationName ?? "").ToLowerInvariant().Split(new[] { ' ', ',', '\t', '\n' }, StringSplitOptions.RemoveEmptyEntries)) + " ";
            bool Has(string part) => !string.IsNullOrEmpty(part) && words.Contains(" " + part.ToLowerInvariant() + " ");
            return Answer(Table.Value.Where(e => Has(e.Street) && Has(e.Number) && Has(e.ZipCode) && Has(e.City)), maxResults);
        }

        static Task<IList<Address>> Answer(IEnumerable<Entry> found, int maxResults)
        {
            IList<Address> addresses = found.Take(maxResults).Select(e => new Address
            {
                Latitude = e.Latitude, Longitude = e.Longitude, Thoroughfare = e.Street,
                SubThoroughfare = e.Number, PostalCode = e.ZipCode, Locality = e.City,
            }).ToList();
            var answer = new TaskCompletionSource<IList<Address>>();
            MainThread.Post(() => answer.SetResult(addresses));
            return answer.Task;
        }

        /// <summary>The distance in metres (flat-earth approximation, fine over a few hundred metres).</summary>
        static double Metres(double lat1, double lon1, double lat2, double lon2)
        {
            double x = (lon2 - lon1) * Math.Cos((lat1 + lat2) / 2 * Math.PI / 180);
            double y = lat2 - lat1;
            return Math.Sqrt(x * x + y * y) * Math.PI / 180 * 6371000;
        }

        sealed class Entry
        {
            public double Latitude { get; set; }
            public double Longitude { get; set; }
            public string Street { get; set; }
            public string Number { get; set; }
            public string ZipCode { get; set; }
            public string City { get; set; }
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400,
        KeyboardHidden = 0x20,
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public class NotFoundException : System.Exception
        {
            public NotFoundException(string message) : base(message) { }
        }

        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        public string GetString(int id) => AppResources.GetString(id);

        public Android.Graphics.Color GetColor(int id) => new Android.Graphics.Color(AppResources.GetColor(id));

        public Android.Graphics.Color GetColor(int id, Theme theme) => GetColor(id);

        public sealed class Theme : Java.Lang.Object { }
    }
}

namespace Android.Animation
{
    public class ValueAnimator : Java.Lang.Object
    {
        public const int Infinite = -1;
        public int RepeatCount { get; set; }
        public long Duration { get; private set; }
        public bool IsRunning { get; private set; }
        public virtual ValueAnimator SetDuration(long duration) { Duration = duration; return this; }
        public void Start() => IsRunning = true;
        public void Cancel() => IsRunning = false;
        public void End() => IsRunning = false;
    }

    public class ObjectAnimator : ValueAnimator
    {
        ObjectAnimator(Java.Lang.Object target, string propertyName, float[] values)
        {
            Target = target;
            PropertyName = propertyName;
        }

        public Java.Lang.Object Target { get; }
        public string PropertyName { get; }

        public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values)
        {
            var animator = new ObjectAnimator(target, propertyName, values);
            if (target is Android.Views.View view)
                view.Animator = animator;
            return animator;
        }

        public override ValueAnimator SetDuration(long duration) { base.SetDuration(duration); return this; }
    }
}

namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public bool DisplayZoomControls { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool UseWideViewPort { get; set; }
        public bool DomStorageEnabled { get; set; }
    }

    public class WebViewClient : Java.Lang.Object { }

    public class WebChromeClient : Java.Lang.Object { }

    /// <summary>Keeps the address it is asked to load; it draws nothing.</summary>
    public class WebView : Android.Views.ViewGroup
    {
        public WebView(Android.Content.Context context) : base(context) { }

        public WebSettings Settings { get; } = new WebSettings();

        public string Url { get; private set; }

        public void LoadUrl(string url) => Url = url;

        public void SetWebViewClient(WebViewClient client) { }

        public void SetWebChromeClient(WebChromeClient client) { }

        public bool CanGoBack() => false;
    }
}
