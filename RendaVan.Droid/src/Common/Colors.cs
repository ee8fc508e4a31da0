/*
 * Parses two hex colour strings once, when the type initialises, into packed ARGB int values.
 */
using Android.Graphics;

namespace RendaVan.Droid.Common
{
    public static class Colors
    {
        public static int AccuracyCircle = (int)Color.ParseColor("#590000FF");
        public static int GeoFenceColor = (int)Color.ParseColor("#5901A8B7");
    }
}
