// Stand-in for Xamarin.GooglePlayServices.Maps (Android.Gms.Maps, Android.Gms.Maps.Model) and
// Android.Gms.Common: a MapView that hands out a GoogleMap on GetMapAsync, and a GoogleMap that keeps the
// markers, circles, polygons, polylines, camera and map type it is given (nothing is drawn).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.StandIn;
using Android.Views;

namespace Android.Gms.Common
{
    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();
        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
    }

    public static class ConnectionResult
    {
        public const int Success = 0;
    }
}

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public static class MapsInitializer
    {
        public static int Initialize(Context context) => 0;
    }

    public class MapView : Android.Widget.FrameLayout
    {
        GoogleMap _map;

        public MapView(Context context) : base(context) { }

        internal GoogleMap Map => _map;

        public void OnCreate(Bundle savedInstanceState) { }
        public void OnStart() { }
        public void OnResume() { }
        public void OnPause() { }
        public void OnStop() { }
        public void OnDestroy() { }
        public void OnLowMemory() { }
        public void OnSaveInstanceState(Bundle outState) { }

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

    public class UiSettings : Java.Lang.Object
    {
        public bool ZoomControlsEnabled { get; set; }
        public bool MyLocationButtonEnabled { get; set; } = true;
        public bool CompassEnabled { get; set; } = true;
        public bool MapToolbarEnabled { get; set; } = true;
        public bool ScrollGesturesEnabled { get; set; } = true;
        public bool ZoomGesturesEnabled { get; set; } = true;
        public bool RotateGesturesEnabled { get; set; } = true;
        public void SetAllGesturesEnabled(bool enabled) { }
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
        public static CameraUpdate NewLatLng(LatLng latLng) => new CameraUpdate(latLng, null);
        public static CameraUpdate ZoomTo(float zoom) => new CameraUpdate(null, zoom);
    }

    public class GoogleMap : Java.Lang.Object
    {
        public const int MapTypeNone = 0;
        public const int MapTypeNormal = 1;
        public const int MapTypeSatellite = 2;
        public const int MapTypeTerrain = 3;
        public const int MapTypeHybrid = 4;

        internal readonly List<Marker> Markers = new List<Marker>();
        internal readonly List<Circle> Circles = new List<Circle>();
        internal readonly List<Polygon> Polygons = new List<Polygon>();
        internal readonly List<Polyline> Polylines = new List<Polyline>();
        IInfoWindowAdapter _infoWindowAdapter;
        IOnInfoWindowClickListener _infoWindowClickListener;

        internal GoogleMap() { }

        public int MapType { get; set; } = MapTypeNormal;

        public bool MyLocationEnabled { get; set; }

        public bool TrafficEnabled { get; set; }

        public UiSettings UiSettings { get; } = new UiSettings();

        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2f);

        public event EventHandler<MarkerClickEventArgs> MarkerClick;

        public event EventHandler<MapClickEventArgs> MapClick;

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(this, options);
            Markers.Add(marker);
            return marker;
        }

        public Circle AddCircle(CircleOptions options)
        {
            var circle = new Circle(options);
            Circles.Add(circle);
            return circle;
        }

        public Polygon AddPolygon(PolygonOptions options)
        {
            var polygon = new Polygon(options);
            Polygons.Add(polygon);
            return polygon;
        }

        public Polyline AddPolyline(PolylineOptions options)
        {
            var polyline = new Polyline(options);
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

        public void MoveCamera(CameraUpdate update) => Apply(update);

        public void AnimateCamera(CameraUpdate update) => Apply(update);

        public void AnimateCamera(CameraUpdate update, int durationMs, Java.Lang.Object callback) => Apply(update);

        void Apply(CameraUpdate update)
        {
            CameraPosition = new CameraPosition(update.Target ?? CameraPosition.Target, update.Zoom ?? CameraPosition.Zoom);
        }

        public void SetInfoWindowAdapter(IInfoWindowAdapter adapter) => _infoWindowAdapter = adapter;

        public void SetOnInfoWindowClickListener(IOnInfoWindowClickListener listener) => _infoWindowClickListener = listener;

        public void SetOnMarkerClickListener(Java.Lang.Object listener) { }

        /// <summary>The info window of a marker, as the adapter builds it (window first, then contents).</summary>
        internal View InfoWindowOf(Marker marker)
        {
            if (_infoWindowAdapter == null)
                return null;
            return _infoWindowAdapter.GetInfoWindow(marker) ?? _infoWindowAdapter.GetInfoContents(marker);
        }

        internal void ClickInfoWindow(Marker marker) => _infoWindowClickListener?.OnInfoWindowClick(marker);

        /// <summary>A tap on a marker: MarkerClick handlers, else its info window opens.</summary>
        internal void ClickMarker(Marker marker)
        {
            var args = new MarkerClickEventArgs(false, marker);
            MarkerClick?.Invoke(this, args);
            if (!args.Handled)
                marker.ShowInfoWindow();
        }

        public interface IInfoWindowAdapter
        {
            View GetInfoContents(Marker marker);
            View GetInfoWindow(Marker marker);
        }

        public interface IOnInfoWindowClickListener
        {
            void OnInfoWindowClick(Marker marker);
        }

        public class MarkerClickEventArgs : EventArgs
        {
            public MarkerClickEventArgs(bool handled, Marker marker) { Handled = handled; Marker = marker; }
            public bool Handled { get; set; }
            public Marker Marker { get; }
        }

        public class MapClickEventArgs : EventArgs
        {
            public MapClickEventArgs(LatLng point) { Point = point; }
            public LatLng Point { get; }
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
        public const float HueRed = 0f;
        public const float HueAzure = 210f;

        public static BitmapDescriptor FromResource(int resourceId)
        {
            AppResources.TryGetName(resourceId, out _, out var name);
            return new BitmapDescriptor(name ?? resourceId.ToString());
        }

        public static BitmapDescriptor DefaultMarker() => new BitmapDescriptor("default");

        public static BitmapDescriptor DefaultMarker(float hue) => new BitmapDescriptor("default");
    }

    public class MarkerOptions : Java.Lang.Object
    {
        internal LatLng PositionValue;
        internal string TitleValue;
        internal string SnippetValue;
        internal BitmapDescriptor IconValue;

        public MarkerOptions SetPosition(LatLng position) { PositionValue = position; return this; }
        public MarkerOptions SetTitle(string title) { TitleValue = title; return this; }
        public MarkerOptions SetSnippet(string snippet) { SnippetValue = snippet; return this; }
        public MarkerOptions SetIcon(BitmapDescriptor icon) { IconValue = icon; return this; }
        public MarkerOptions Anchor(float u, float v) => this;
        public MarkerOptions Draggable(bool draggable) => this;
        public MarkerOptions Visible(bool visible) => this;
        public LatLng Position => PositionValue;
        public string Title => TitleValue;
        public string Snippet => SnippetValue;
    }

    public class Marker : Java.Lang.Object
    {
        readonly GoogleMap _map;

        internal Marker(GoogleMap map, MarkerOptions options)
        {
            _map = map;
            Position = options.PositionValue;
            Title = options.TitleValue;
            Snippet = options.SnippetValue;
            Icon = options.IconValue?.Name;
        }

        public LatLng Position { get; set; }
        public string Title { get; set; }
        public string Snippet { get; set; }
        public bool Visible { get; set; } = true;
        public Java.Lang.Object Tag { get; set; }
        public string Id => "m" + _map.Markers.IndexOf(this);
        internal string Icon { get; }
        internal bool InfoWindowShown { get; private set; }

        public void ShowInfoWindow() => InfoWindowShown = true;
        public void HideInfoWindow() => InfoWindowShown = false;
        public bool IsInfoWindowShown => InfoWindowShown;
        public void Remove() => _map.Markers.Remove(this);
    }

    public class CircleOptions : Java.Lang.Object
    {
        internal LatLng CenterValue;
        internal double RadiusValue;
        internal int FillColorValue;
        internal int StrokeColorValue;
        internal float StrokeWidthValue = 10f;

        public CircleOptions InvokeCenter(LatLng center) { CenterValue = center; return this; }
        public CircleOptions InvokeRadius(double radius) { RadiusValue = radius; return this; }
        public CircleOptions InvokeFillColor(int color) { FillColorValue = color; return this; }
        public CircleOptions InvokeStrokeColor(int color) { StrokeColorValue = color; return this; }
        public CircleOptions InvokeStrokeWidth(float width) { StrokeWidthValue = width; return this; }
        public CircleOptions InvokeZIndex(float zIndex) => this;
    }

    public class Circle : Java.Lang.Object
    {
        internal Circle(CircleOptions options)
        {
            Center = options.CenterValue;
            Radius = options.RadiusValue;
            FillColor = options.FillColorValue;
            StrokeColor = options.StrokeColorValue;
        }

        public LatLng Center { get; set; }
        public double Radius { get; set; }
        public int FillColor { get; set; }
        public int StrokeColor { get; set; }
    }

    public class PolygonOptions : Java.Lang.Object
    {
        internal readonly List<LatLng> Points = new List<LatLng>();
        internal int FillColorValue;
        internal int StrokeColorValue;

        public PolygonOptions Add(LatLng point) { Points.Add(point); return this; }
        public PolygonOptions Add(params LatLng[] points) { Points.AddRange(points); return this; }
        public PolygonOptions InvokeFillColor(int color) { FillColorValue = color; return this; }
        public PolygonOptions InvokeStrokeColor(int color) { StrokeColorValue = color; return this; }
        public PolygonOptions InvokeStrokeWidth(float width) => this;
    }

    public class Polygon : Java.Lang.Object
    {
        internal Polygon(PolygonOptions options)
        {
            Points = options.Points.ToList();
            FillColor = options.FillColorValue;
        }

        public IList<LatLng> Points { get; set; }
        public int FillColor { get; set; }
    }

    public class PolylineOptions : Java.Lang.Object
    {
        internal readonly List<LatLng> Points = new List<LatLng>();
        internal int ColorValue;

        public PolylineOptions Add(LatLng point) { Points.Add(point); return this; }
        public PolylineOptions Add(params LatLng[] points) { Points.AddRange(points); return this; }
        public PolylineOptions InvokeColor(int color) { ColorValue = color; return this; }
        public PolylineOptions InvokeWidth(float width) => this;
    }

    public class Polyline : Java.Lang.Object
    {
        internal Polyline(PolylineOptions options)
        {
            Points = options.Points.ToList();
            Color = options.ColorValue;
        }

        public IList<LatLng> Points { get; set; }
        public int Color { get; set; }
    }
}
