// Stand-in for Mono.Android's small namespaces: Android (Manifest), Android.OS, Android.Util, Android.Text,
// Android.Net, Android.Graphics, Android.Locations, Android.Content.PM, Android.Content.Res,
// Android.Animation and Android.Webkit: the members RendaVan.Droid calls.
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
        }
    }
}

namespace Android.OS
{
    public interface IBinder { }

    internal sealed class WindowToken : IBinder { }

    public class Bundle : Java.Lang.Object
    {
        /// <summary>
        /// Only int values are kept, under their keys. Android's Bundle holds many value types;
        /// this stub has no members for any other type.
        /// </summary>
        readonly Dictionary<string, int> _ints = new Dictionary<string, int>();

        public void PutInt(string key, int value) => _ints[key] = value;

        public int GetInt(string key) => _ints.TryGetValue(key, out var value) ? value : 0;

        public bool ContainsKey(string key) => _ints.ContainsKey(key);
    }

    public enum BuildVersionCodes
    {
        O = 26,
        P = 28,
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// This is a fixed value: the stub always reports API level 28 (P). On Android, SdkInt
            /// is the API level of the device the app runs on.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }
}

namespace Android.Util
{
    public enum ComplexUnitType
    {
        Sp = 2,
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// These sizes are fixed defaults of 720 by 1280 pixels. On Android, DisplayMetrics are
        /// filled in from the actual display.
        /// </summary>
        public int WidthPixels { get; set; } = 720;
        public int HeightPixels { get; set; } = 1280;
    }
}

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs { }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string _text;

        Uri(string text) { _text = text; _value = text; }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => _text;
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        readonly int _argb;

        public Color(int argb) { _argb = argb; }

        public Color(int a, int r, int g, int b) { _argb = (a & 255) << 24 | (r & 255) << 16 | (g & 255) << 8 | (b & 255); }

        public int ToArgb() => _argb;

        public static Color ParseColor(string colorString)
        {
            var s = (colorString ?? "").Trim();
            if (s.StartsWith("#"))
            {
                var hex = s.Substring(1);
                // Three- and four-digit forms are expanded by doubling each digit, so "#f80"
                // becomes "#ff8800". Android's parseColor accepts only six or eight hex digits and
                // throws for these lengths.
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

        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color Green => new Color(unchecked((int)0xFF00FF00));
        public static Color Blue => new Color(unchecked((int)0xFF0000FF));
        public static Color Gray => new Color(unchecked((int)0xFF888888));
        public static Color Transparent => new Color(0);

        public static explicit operator int(Color color) => color._argb;

        public override string ToString() => "#" + ((uint)_argb).ToString("X8");
    }

    public class Bitmap : Java.Lang.Object
    {
        internal Bitmap() { }
    }

    public static class BitmapFactory
    {
        /// <summary>An empty or missing array decodes to null, as on Android.</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            if (data == null || length <= 0 || offset < 0 || offset + length > data.Length)
                return null;
            // Any in-range array gives an empty Bitmap, and no bytes are decoded. Android returns
            // null when the data is not a decodable image.
            return new Bitmap();
        }
    }

    public enum TypefaceStyle
    {
        Normal = 0,
    }

    public sealed class Typeface : Java.Lang.Object
    {
        Typeface() { }
        public static Typeface SansSerif { get; } = new Typeface();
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
        Portrait = 1,
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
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
    }
}

namespace Android.Animation
{
    public class ValueAnimator : Java.Lang.Object
    {
        public const int Infinite = -1;
        public int RepeatCount { get; set; }
        public virtual ValueAnimator SetDuration(long duration) => this;
        /// <summary>
        /// Nothing is animated here: Start only returns, and SetDuration keeps no duration. On
        /// Android, Start runs the animation on the target.
        /// </summary>
        public void Start() { }
    }

    public class ObjectAnimator : ValueAnimator
    {
        ObjectAnimator() { }

        /// <summary>
        /// The target, property name and values are all ignored, so the animator returned does
        /// nothing.
        /// </summary>
        public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values) => new ObjectAnimator();
    }
}

namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
    }

    /// <summary>Keeps the address it is asked to load; it draws nothing.</summary>
    public class WebView : Android.Views.ViewGroup
    {
        public WebView(Android.Content.Context context) : base(context) { }

        public WebSettings Settings { get; } = new WebSettings();

        public string Url { get; private set; }

        public void LoadUrl(string url) => Url = url;
    }
}
