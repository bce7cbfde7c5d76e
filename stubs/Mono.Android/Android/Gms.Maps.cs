// Stand-in for the Android SDK (Mono.Android): Google Play services maps (Android.Gms.Maps), an in-memory map with markers and a camera.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.OS;
using Android.Views;

namespace Android.Gms.Maps
{
    public static class MapsInitializer
    {
        public static int Initialize(Context context) => 0;
    }

    public class MapView : Android.Widget.FrameLayout
    {
        GoogleMap map;
        public MapView(Context context) : base(context) { }
        public GoogleMap Map => map ??= new GoogleMap();
        /// <summary>
        /// These lifecycle calls do nothing here, and the map exists from the first read of Map;
        /// Android's MapView needs these calls forwarded before it shows a map.
        /// </summary>
        public void OnCreate(Bundle savedInstanceState) { }
        public void OnResume() { }
        public void OnPause() { }
        public void OnDestroy() { }
        public void OnLowMemory() { }
    }

    public sealed class CameraUpdate : Java.Lang.Object
    {
        internal CameraPosition Position;
    }

    public sealed class CameraUpdateFactory : Java.Lang.Object
    {
        public static CameraUpdate NewCameraPosition(CameraPosition cameraPosition) => new CameraUpdate { Position = cameraPosition };
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate { Position = new CameraPosition(latLng, zoom) };
    }

    /// <summary>Keeps its markers and camera; the device taps markers, info windows and the map.</summary>
    public sealed class GoogleMap : Java.Lang.Object
    {
        internal static GoogleMap Last;
        IInfoWindowAdapter infoWindowAdapter;
        IOnMarkerClickListener markerClickListener;
        IOnInfoWindowClickListener infoWindowClickListener;
        IOnCameraChangeListener cameraChangeListener;

        public GoogleMap() { Last = this; }

        public List<Marker> Markers { get; } = new List<Marker>();
        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2);
        /// <summary>The marker whose info window is open, and the view the adapter gave for it.</summary>
        public Marker InfoWindowMarker { get; private set; }
        public View InfoWindowView { get; private set; }

        public event EventHandler<MarkerClickEventArgs> MarkerClick;
        public event EventHandler<MapClickEventArgs> MapClick;
        public event EventHandler<InfoWindowClickEventArgs> InfoWindowClick;

        public Marker AddMarker(MarkerOptions options)
        {
            var m = new Marker(this, options);
            Markers.Add(m);
            return m;
        }

        public void Clear() { Markers.Clear(); InfoWindowMarker = null; InfoWindowView = null; }
        public void MoveCamera(CameraUpdate update) { CameraPosition = update.Position; cameraChangeListener?.OnCameraChange(CameraPosition); }
        /// <summary>
        /// The move is instant here: the camera jumps and the change listener fires at once, where
        /// Android animates the move.
        /// </summary>
        public void AnimateCamera(CameraUpdate update) => MoveCamera(update);
        public void SetInfoWindowAdapter(IInfoWindowAdapter adapter) => infoWindowAdapter = adapter;
        public void SetOnMarkerClickListener(IOnMarkerClickListener listener) => markerClickListener = listener;
        public void SetOnInfoWindowClickListener(IOnInfoWindowClickListener listener) => infoWindowClickListener = listener;
        public void SetOnCameraChangeListener(IOnCameraChangeListener listener) => cameraChangeListener = listener;

        internal void ShowInfoWindow(Marker marker)
        {
            InfoWindowMarker = marker;
            // With no adapter, or when both methods return null, the view is null; Android then
            // shows its default window with the title and snippet.
            InfoWindowView = infoWindowAdapter?.GetInfoWindow(marker) ?? infoWindowAdapter?.GetInfoContents(marker);
        }

        /// <summary>The user taps a marker: the listener (or else the MarkerClick event) decides; unhandled, the camera centres on it and its info window opens.</summary>
        public void PerformMarkerClick(Marker marker)
        {
            bool handled;
            if (markerClickListener != null) handled = markerClickListener.OnMarkerClick(marker);
            else
            {
                var e = new MarkerClickEventArgs(true, marker);
                MarkerClick?.Invoke(this, e);
                handled = MarkerClick != null && e.Handled;
            }
            if (handled) return;
            MoveCamera(CameraUpdateFactory.NewLatLngZoom(marker.Position, CameraPosition.Zoom));
            ShowInfoWindow(marker);
        }

        /// <summary>The user taps a marker's info window.</summary>
        public void PerformInfoWindowClick(Marker marker)
        {
            if (infoWindowClickListener != null) infoWindowClickListener.OnInfoWindowClick(marker);
            else InfoWindowClick?.Invoke(this, new InfoWindowClickEventArgs(marker));
        }

        /// <summary>The user taps the map away from markers: the info window closes.</summary>
        public void PerformMapClick(LatLng point)
        {
            InfoWindowMarker = null;
            InfoWindowView = null;
            MapClick?.Invoke(this, new MapClickEventArgs(point));
        }

        public interface IInfoWindowAdapter : Android.Runtime.IJavaObject
        {
            View GetInfoContents(Marker p0);
            View GetInfoWindow(Marker p0);
        }

        public interface IOnCameraChangeListener : Android.Runtime.IJavaObject
        {
            void OnCameraChange(CameraPosition p0);
        }

        public interface IOnInfoWindowClickListener : Android.Runtime.IJavaObject
        {
            void OnInfoWindowClick(Marker p0);
        }

        public interface IOnMarkerClickListener : Android.Runtime.IJavaObject
        {
            bool OnMarkerClick(Marker p0);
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

        public class InfoWindowClickEventArgs : EventArgs
        {
            public InfoWindowClickEventArgs(Marker marker) { Marker = marker; }
            public Marker Marker { get; }
        }
    }
}

namespace Android.Gms.Maps.Model
{
    public sealed class LatLng : Java.Lang.Object
    {
        /// <summary>
        /// Values are kept as given; Android clamps latitude to -90..90 and wraps longitude into
        /// -180..180, so 190 becomes -170.
        /// </summary>
        public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; }
        public double Longitude { get; }
        /// <summary>
        /// Gives "55.7,12.5" in invariant form; Android's LatLng prints "lat/lng: (55.7,12.5)".
        /// </summary>
        public override string ToString() => FormattableString.Invariant($"{Latitude},{Longitude}");
    }

    public sealed class LatLngBounds : Java.Lang.Object { }

    public sealed class BitmapDescriptor : Java.Lang.Object { }

    public sealed class BitmapDescriptorFactory : Java.Lang.Object
    {
        /// <summary>
        /// The bitmap is ignored, and the descriptor carries no image.
        /// </summary>
        public static BitmapDescriptor FromBitmap(Bitmap image) => new BitmapDescriptor();
    }

    public sealed class CameraPosition : Java.Lang.Object
    {
        internal CameraPosition(LatLng target, float zoom) { Target = target; Zoom = zoom; }
        public LatLng Target { get; }
        public float Zoom { get; }
        public static Builder InvokeBuilder() => new Builder();

        public sealed class Builder : Java.Lang.Object
        {
            LatLng target = new LatLng(0, 0);
            float zoom = 2;
            public Builder Target(LatLng location) { target = location; return this; }
            public Builder Zoom(float zoom) { this.zoom = zoom; return this; }
            public CameraPosition Build() => new CameraPosition(target, zoom);
        }
    }

    public sealed class MarkerOptions : Java.Lang.Object
    {
        public LatLng Position { get; private set; }
        public string Title { get; private set; }
        public string Snippet { get; private set; }
        public BitmapDescriptor Icon { get; private set; }
        internal bool IsVisible = true;

        public MarkerOptions SetPosition(LatLng p) { Position = p; return this; }
        public MarkerOptions SetTitle(string t) { Title = t; return this; }
        public MarkerOptions SetSnippet(string s) { Snippet = s; return this; }
        public MarkerOptions SetIcon(BitmapDescriptor i) { Icon = i; return this; }
        public MarkerOptions Visible(bool v) { IsVisible = v; return this; }
    }

    public sealed class Marker : Java.Lang.Object
    {
        readonly Maps.GoogleMap map;
        internal Marker(Maps.GoogleMap map, MarkerOptions o) { this.map = map; Position = o.Position; Title = o.Title; Snippet = o.Snippet; Icon = o.Icon; }
        public LatLng Position { get; }
        public string Title { get; set; }
        public string Snippet { get; set; }
        internal BitmapDescriptor Icon;
        public void SetIcon(BitmapDescriptor icon) => Icon = icon;
        public void ShowInfoWindow() => map.ShowInfoWindow(this);
    }
}
