// Stand-in for Xamarin.GooglePlayServices.Maps (Android.Gms.Maps, Android.Gms.Maps.Model) and
// Android.Gms.Common: a MapView that hands out a GoogleMap on GetMapAsync, and a GoogleMap that keeps the
// markers, circles, polygons, polylines, camera and map type it is given (nothing is drawn).
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.StandIn;
using Android.Views;

namespace Android.Gms.Common
{
    /// <summary>Kept for the namespace, which the app imports.</summary>
    public static class ConnectionResult
    {
    }
}

namespace Android.Gms.Maps
{
    /// <summary>
    /// GetMapAsync posts the creation of one GoogleMap per MapView to MainThread, and that map only
    /// records what is added or set to it, drawing nothing.
    /// </summary>
    public interface IOnMapReadyCallback
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public class MapView : Android.Widget.FrameLayout
    {
        GoogleMap _map;

        public MapView(Context context) : base(context) { }

        internal GoogleMap Map => _map;

        /// <summary>
        /// These lifecycle calls do nothing in this stub, while the real MapView must be given them
        /// for its map to be created and run.
        /// </summary>
        public void OnCreate(Bundle savedInstanceState) { }
        public void OnResume() { }
        public void OnDestroy() { }
        public void OnLowMemory() { }

        /// <summary>Calls back with the map after the current UI callback.</summary>
        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            MainThread.Post(() =>
            {
                if (_map == null)
                    _map = new GoogleMap();
                callback.OnMapReady(_map);
            });
        }
    }

    public sealed class CameraUpdate : Java.Lang.Object
    {
        internal CameraUpdate(LatLng target, float? zoom)
        {
            Target = target;
            Zoom = zoom;
        }

        internal LatLng Target { get; }
        internal float? Zoom { get; }
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate(latLng, zoom);
    }

    public class GoogleMap : Java.Lang.Object
    {
        public const int MapTypeNormal = 1;
        public const int MapTypeSatellite = 2;

        internal readonly List<Marker> Markers = new List<Marker>();
        internal readonly List<Circle> Circles = new List<Circle>();
        internal readonly List<Polygon> Polygons = new List<Polygon>();
        internal readonly List<Polyline> Polylines = new List<Polyline>();
        IInfoWindowAdapter _infoWindowAdapter;

        internal GoogleMap() { }

        public int MapType { get; set; } = MapTypeNormal;

        public bool MyLocationEnabled { get; set; }

        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2f);

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(options);
            Markers.Add(marker);
            return marker;
        }

        public Circle AddCircle(CircleOptions options)
        {
            var circle = new Circle();
            Circles.Add(circle);
            return circle;
        }

        public Polygon AddPolygon(PolygonOptions options)
        {
            var polygon = new Polygon();
            Polygons.Add(polygon);
            return polygon;
        }

        public Polyline AddPolyline(PolylineOptions options)
        {
            var polyline = new Polyline();
            Polylines.Add(polyline);
            return polyline;
        }

        public void Clear()
        {
            Markers.Clear();
            Circles.Clear();
            Polygons.Clear();
            Polylines.Clear();
        }

        /// <summary>
        /// Both camera calls move at once, so AnimateCamera has no animation here, unlike the real
        /// map.
        /// </summary>
        public void MoveCamera(CameraUpdate update) => Apply(update);

        public void AnimateCamera(CameraUpdate update) => Apply(update);

        void Apply(CameraUpdate update)
        {
            CameraPosition = new CameraPosition(update.Target ?? CameraPosition.Target, update.Zoom ?? CameraPosition.Zoom);
        }

        public void SetInfoWindowAdapter(IInfoWindowAdapter adapter) => _infoWindowAdapter = adapter;

        /// <summary>
        /// The listener is dropped here, so a tap on an info window never reaches it, unlike the
        /// real GoogleMap.
        /// </summary>
        public void SetOnInfoWindowClickListener(IOnInfoWindowClickListener listener) { }

        /// <summary>The info window of a marker, as the adapter builds it (window first, then contents).</summary>
        internal View InfoWindowOf(Marker marker)
        {
            if (_infoWindowAdapter == null)
                return null;
            return _infoWindowAdapter.GetInfoWindow(marker) ?? _infoWindowAdapter.GetInfoContents(marker);
        }

        /// <summary>A tap on a marker: its info window opens.</summary>
        internal void ClickMarker(Marker marker) => marker.ShowInfoWindow();

        public interface IInfoWindowAdapter
        {
            View GetInfoContents(Marker marker);
            View GetInfoWindow(Marker marker);
        }

        public interface IOnInfoWindowClickListener
        {
            void OnInfoWindowClick(Marker marker);
        }
    }
}

namespace Android.Gms.Maps.Model
{
    public class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }

        /// <summary>
        /// The text here is "lat,lng" to five decimals, while the real LatLng gives "lat/lng:
        /// (lat,lng)".
        /// </summary>
        public override string ToString() => Latitude.ToString("0.#####", System.Globalization.CultureInfo.InvariantCulture) + "," + Longitude.ToString("0.#####", System.Globalization.CultureInfo.InvariantCulture);
    }

    public sealed class CameraPosition : Java.Lang.Object
    {
        public CameraPosition(LatLng target, float zoom)
        {
            Target = target;
            Zoom = zoom;
        }

        public LatLng Target { get; }
        public float Zoom { get; }
    }

    public sealed class BitmapDescriptor : Java.Lang.Object
    {
        internal BitmapDescriptor(string name) { Name = name; }
        internal string Name { get; }
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromResource(int resourceId)
        {
            AppResources.TryGetName(resourceId, out _, out var name);
            return new BitmapDescriptor(name ?? resourceId.ToString());
        }
    }

    public class MarkerOptions : Java.Lang.Object
    {
        internal LatLng PositionValue;
        internal BitmapDescriptor IconValue;

        public MarkerOptions SetPosition(LatLng position) { PositionValue = position; return this; }
        public MarkerOptions SetIcon(BitmapDescriptor icon) { IconValue = icon; return this; }
    }

    public class Marker : Java.Lang.Object
    {
        internal Marker(MarkerOptions options)
        {
            Position = options.PositionValue;
            Icon = options.IconValue?.Name;
        }

        public LatLng Position { get; set; }
        public string Title { get; set; }
        internal string Icon { get; }
        internal bool InfoWindowShown { get; private set; }

        public void ShowInfoWindow() => InfoWindowShown = true;
        public void HideInfoWindow() => InfoWindowShown = false;
        public bool IsInfoWindowShown => InfoWindowShown;
    }

    public class CircleOptions : Java.Lang.Object
    {
        /// <summary>
        /// These setters ignore their argument, so circles, polygons and polylines keep none of
        /// their options in this stub.
        /// </summary>
        public CircleOptions InvokeCenter(LatLng center) => this;
        public CircleOptions InvokeRadius(double radius) => this;
        public CircleOptions InvokeFillColor(int color) => this;
        public CircleOptions InvokeStrokeColor(int color) => this;
        public CircleOptions InvokeStrokeWidth(float width) => this;
    }

    public class Circle : Java.Lang.Object
    {
        internal Circle() { }
    }

    public class PolygonOptions : Java.Lang.Object
    {
        public PolygonOptions Add(LatLng point) => this;
        public PolygonOptions InvokeFillColor(int color) => this;
        public PolygonOptions InvokeStrokeColor(int color) => this;
        public PolygonOptions InvokeStrokeWidth(float width) => this;
    }

    public class Polygon : Java.Lang.Object
    {
        internal Polygon() { }
    }

    public class PolylineOptions : Java.Lang.Object
    {
        public PolylineOptions Add(LatLng point) => this;
        public PolylineOptions InvokeColor(int color) => this;
    }

    public class Polyline : Java.Lang.Object
    {
        internal Polyline() { }
    }
}
