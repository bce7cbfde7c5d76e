/*
 * Wraps a GoogleMap for showing clinics. It keeps its own records of placed markers and
 * clinic-search annotations, tracks which one is selected, swaps marker icons between the normal
 * and active bitmaps, and slides an optional search button when a selection starts or ends.
 * InitMap must run first; until then IsMapReady is false and the lookups return null. When
 * CoreStaticData.IsSearchClinic is set at init, clinics go through a maps-utils ClusterManager and
 * its renderer, otherwise they become plain markers. Map and cluster taps are turned into the
 * public events, and the nested info-window adapter fills a custom popup and loads its photo
 * asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using Com.Google.Maps.Android.Clustering;
using Android.Gms.Maps.Model;
using Com.Google.Maps.Android.Clustering.View;
using Rennobex.Core.BusinessLayer.Contracts;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Android.Animation;
using Android.Views.Animations;
using NorreRia;

namespace Rennobex.Droid.Core
{
    public class GmapHolder<T> : Java.Lang.Object, ClusterManager.IOnClusterClickListener, ClusterManager.IOnClusterItemClickListener, ClusterManager.IOnClusterInfoWindowClickListener, ClusterManager.IOnClusterItemInfoWindowClickListener
    {
        /// <summary>
        /// Events re-raised to the owning screen: taps on a cluster item's popup, taps on a cluster
        /// (with the clinics inside), taps on the popup of a tracked plain marker, taps on empty
        /// map, and taps on a marker.
        /// </summary>
        public delegate void OnMapInfoClusterClickDelegate(Java.Lang.Object marker);
        public event OnMapInfoClusterClickDelegate OnMapInfoClusterClick;
        public delegate void OnMapInfoClusterGroupClickDelegate(List<ModelClinics> clinics);
        public event OnMapInfoClusterGroupClickDelegate OnMapInfoClusterGroupClick;
        public delegate void OnMapInfoWindowClickDelegate(object sender, GoogleMap.InfoWindowClickEventArgs e);
        public event OnMapInfoWindowClickDelegate OnMapInfoWindowClick;

        public delegate void OnMapClickDelegate(object sender, GoogleMap.MapClickEventArgs e);
        public event OnMapClickDelegate OnMapClick;

        public delegate void OnMapMarkerClickDelegate(object sender, GoogleMap.MarkerClickEventArgs e);
        public event OnMapMarkerClickDelegate OnMapMarkerClick;

        public bool IsMapReady
        {
            // True once InitMap has stored a map; _map is assigned nowhere else, so it stays true
            // afterwards.
            get { return _map != null; }
        }

        public int PreferredZoomLevel
        {
            // A lower zoom shows a wider area, so 3 is used when ManagerLocationCity.IsAllCountry
            // is set and 9 otherwise.
            get { return ManagerLocationCity.IsAllCountry ? 3 : 9; }
        }

        public int PreferredZoomLevelFirst
        {
            get
            {
                var r = new Random();
                // Random.Next excludes its upper bound, so the city zoom is 10, 11 or 12, picked
                // anew on every read.
                int preferredZoom = r.Next(10, 13);
                return ManagerLocationCity.IsAllCountry ? 3 : preferredZoom;
            }
        }

        /// <summary>
        /// Pairs a map marker holder with the title, subtitle and image URL of one clinic-search
        /// result; GetSelectedCluster finds these by title and the info window reads Item from
        /// them.
        /// </summary>
        public class MKPointAnnotationHolder<T1>
        {
            public MKPointAnnotationHolder(MapMarkerHolder annotation, string title, string subtitle, string imageUrl, T1 item)
            {
                Annotation = annotation;
                Title = title;
                Subtitle = subtitle;
                ImageUrl = imageUrl;
                Item = item;
            }

            public MapMarkerHolder Annotation { get; private set; }
            public string Title { get; private set; }
            public string Subtitle { get; private set; }

            public string ImageUrl { get; private set; }

            public T1 Item { get; private set; }

            public bool Selected { get; set; }
        }

        /// <summary>
        /// Serves as both cluster item and marker record. Constructors that take a Marker describe
        /// a marker already on the map, while the others leave Marker null and only carry a
        /// Position for the ClusterManager; code that touches Marker checks for that null.
        /// </summary>
        public class MapMarkerHolder : Java.Lang.Object, IClusterItem
        {
            public MapMarkerHolder(Marker marker, T item)
            {
                Marker = marker;
                Item = item;
            }

            public MapMarkerHolder(Marker marker, T item, double lat, double lng)
            {
                Marker = marker;
                Item = item;
                Position = new LatLng(lat, lng);
            }

            public MapMarkerHolder(double lat, double lng)
            {
                Position = new LatLng(lat, lng);
            }

            public MapMarkerHolder(T item, double lat, double lng)
            {
                Item = item;
                Position = new LatLng(lat, lng);
            }

            /// <summary>
            /// Copies position, title, snippet and icon out of the options so ClusterPersonRenderer
            /// can reapply them when the cluster manager later draws this item.
            /// </summary>
            public MapMarkerHolder(MarkerOptions markerOptions, T item)
            {
                latLng = markerOptions.Position;
                title = markerOptions.Title;
                snippet = markerOptions.Snippet;
                icon = markerOptions.Icon;

                Item = item;
                Position = new LatLng(latLng.Latitude, latLng.Longitude);
            }

            public Marker Marker { get; private set; }

            public T Item { get; private set; }

            public bool Selected { get; set; }
            public LatLng Position { get; set; }
            public string Title { get; set; }
            public string title { get; private set; }
            public string snippet { get; private set; }
            public LatLng latLng { get; private set; }
            public BitmapDescriptor icon { get; set; }

            /// <summary>
            /// Returns the title captured by the MarkerOptions constructor; setTitle writes the
            /// separate Title property and leaves this value unchanged.
            /// </summary>
            public string getTitle()
            {
                return title;
            }

            public string getSnippet()
            {
                return snippet;
            }

            public void setLatLng(LatLng latLng)
            {
                this.latLng = latLng;
            }

            public BitmapDescriptor getIcon()
            {
                return icon;
            }

            public void setIcon(BitmapDescriptor icon)
            {
                this.icon = icon;
            }

            public void setTitle(String title)
            {
                Title = title;
            }
        }

        /// <summary>
        /// Renderer that draws each unclustered item with the icon, title and snippet stored on its
        /// MapMarkerHolder.
        /// </summary>
        public class ClusterPersonRenderer : DefaultClusterRenderer
        {
            public ClusterPersonRenderer(Context context, GoogleMap map, ClusterManager clusterManager)
                : base(context, map, clusterManager)
            {
                clusterManager.SetRenderer(this);
            }

            protected override void OnBeforeClusterItemRendered(Java.Lang.Object markerItem, MarkerOptions markerOptions)
            {
                // JavaCast turns the Java-side item back into the managed holder. Items whose icon
                // was never set keep the renderer's default look and get no title or snippet.
                MapMarkerHolder currentMapMarkerHolder = markerItem.JavaCast<MapMarkerHolder>();
                if (currentMapMarkerHolder.getIcon() != null)
                {
                    markerOptions.SetIcon(currentMapMarkerHolder.getIcon());
                    markerOptions.SetTitle(currentMapMarkerHolder.getTitle());
                    markerOptions.SetSnippet(currentMapMarkerHolder.getSnippet());
                }
                markerOptions.Visible(true);
            }
        }

        /// <summary>
        /// Supplies the contents of the map's popup. One inflated view is reused for every marker,
        /// and when the photo arrives through OnLoaded the popup is shown again so the map redraws
        /// it with the image.
        /// </summary>
        public class GmapInfoWindowAdapter : Java.Lang.Object, GoogleMap.IInfoWindowAdapter, UrlImageViewHelper.IUrlImageViewCallback
        {
            Context _context;
            GmapHolder<T> _owner;

            /// <summary>
            /// _currentMarker is the marker whose popup was last requested; _loadedMarker is the
            /// one whose popup has already been re-shown after its photo loaded.
            /// </summary>
            Marker _currentMarker;
            Marker _loadedMarker;

            View _view;
            TextView _titleTextView;
            TextView _snippetTextView;
            ImageView _photoImageView;

            public GmapInfoWindowAdapter(Context context, GmapHolder<T> owner)
            {
                _context = context;
                _owner = owner;
            }

            View GetView()
            {
                // The layout is inflated once and its child views are cached, so every later popup
                // overwrites the same widgets.
                if (_view != null)
                    return _view;

                _view = LayoutInflater.FromContext(_context).Inflate(Resource.Layout.MapInfoWindow, null);

                _titleTextView = _view.FindViewById<TextView>(Resource.Id.textViewName);

                _snippetTextView = _view.FindViewById<TextView>(Resource.Id.textViewAddress);

                _photoImageView = _view.FindViewById<ImageView>(Resource.Id.imageViewPhoto);

                return _view;
            }

            void PopulateViewWithData(View view, Marker marker)
            {
                _titleTextView.Text = marker.Title;
                _snippetTextView.Text = marker.Snippet;
                // Outside clinic search the photo comes from the selected holder; during clinic
                // search it comes from the annotation whose title matches the marker.
                if (CoreStaticData.IsSearchClinic == false)
                {
                    var holder = _owner.GetSelectedHolder();
                    if (holder == null)
                        return;

                    var image = holder.Item as IImageItem;
                    if (image == null)
                        return;

                    // Passing this as the callback sends the finished download to OnLoaded.
                    UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable(_photoImageView, null, image.ImageUrl, CoreStaticData.PlaceholderDrawable, this);
                } else {
                    var holder = _owner.GetSelectedCluster(marker);
                    if (holder == null)
                    {
                        UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable(_photoImageView, string.Empty);
                        return;
                    }
                    var image = holder.Item as IImageItem;
                    if (image == null)
                    {
                        UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable(_photoImageView, string.Empty);
                        return;
                    }
                    UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable(_photoImageView, null, image.ImageUrl, CoreStaticData.PlaceholderDrawable, this);
                }
            }

            public void OnLoaded(ImageView imageView, Bitmap bitmap, string filename, bool fromCache)
            {
                // A failed download yields no bitmap and leaves the view as it is.
                if (bitmap == null)
                    return;

                using (var bitmapWithRoundedCorners = CoreStaticData.CoreGetRoundedImage(bitmap))
                {
                    imageView.SetImageBitmap(bitmapWithRoundedCorners);

                    var holder = _owner.GetSelectedHolder();
                    if (holder == null)
                        return;

                    // The map draws a popup as a still image, so it must be shown again to pick up
                    // the photo. ShowInfoWindow calls GetInfoContents again, which reloads the
                    // image and lands here a second time; the _loadedMarker check stops that pass
                    // from re-showing the popup in an endless loop.
                    if (!_currentMarker.Equals(_loadedMarker))
                    {
                        _loadedMarker = _currentMarker;
                        _currentMarker.ShowInfoWindow();
                    }
                }
            }

            /// <summary>
            /// Records the marker for OnLoaded, then returns the filled view. For a marker without
            /// a title it returns null, which leaves the map to draw its default contents.
            /// </summary>
            public View GetInfoContents(Marker marker)
            {
                _currentMarker = marker;

                if ((!string.IsNullOrEmpty(marker.Title)))
                {
                    var view = GetView();
                    PopulateViewWithData(view, marker);
                    return view;
                }

                return null;
            }

            /// <summary>
            /// Returning null keeps the map's default window frame around the view from
            /// GetInfoContents.
            /// </summary>
            public View GetInfoWindow(Marker marker)
            {
                return null;
            }
        }

        Context _context;
        GoogleMap _map;
        ImageButton _searchButton;
        bool _isSearchButtonAtCenter;

        /// <summary>
        /// _mapMarkerHolders holds markers placed directly on the map; _mapPoints holds
        /// clinic-search entries, whose Annotation is either a cluster item or one of those direct
        /// markers.
        /// </summary>
        readonly List<MapMarkerHolder> _mapMarkerHolders = new List<MapMarkerHolder>();
        readonly List<MKPointAnnotationHolder<T>> _mapPoints = new List<MKPointAnnotationHolder<T>>();
        private readonly Bitmap _markerBitmap;
        private readonly Bitmap _markerActiveBitmap;
        private ClusterManager _clusterManager;

        public GmapHolder(Context context, Bitmap markerBitmap, Bitmap markerActiveBitmap)
        {
            _context = context;
            _markerBitmap = markerBitmap;
            _markerActiveBitmap = markerActiveBitmap;
        }

        /// <summary>
        /// Only the first call takes effect, while _map is still null; later calls keep the
        /// original map and listeners. This overload has no search button, so MoveSearchButton does
        /// nothing.
        /// </summary>
        public void InitMap(GoogleMap map)
        {
            if (_map == null)
            {
                // MapsInitializer has to run before BitmapDescriptorFactory is used, and AddMarker
                // and the click handlers both use it.
                MapsInitializer.Initialize(_context);

                _map = map;
                _searchButton = null;

                _map.SetInfoWindowAdapter(new GmapInfoWindowAdapter(_context, this));

                _map.MarkerClick += Map_MarkerClick;
                _map.MapClick += Map_MapClick;
                _map.InfoWindowClick += Map_InfoWindowClick;
                if (CoreStaticData.IsSearchClinic) {
                    Clustering();
                }
            }
        }

        /// <summary>
        /// Same setup as the other overload, but it keeps the search button that MoveSearchButton
        /// slides.
        /// </summary>
        public void InitMap(GoogleMap map, ImageButton searchButton)
        {
            if (_map == null)
            {
                MapsInitializer.Initialize(_context);

                _map = map;
                _searchButton = searchButton;

                _map.SetInfoWindowAdapter(new GmapInfoWindowAdapter(_context, this));

                _map.MarkerClick += Map_MarkerClick;
                _map.MapClick += Map_MapClick;
                _map.InfoWindowClick += Map_InfoWindowClick;
                if (CoreStaticData.IsSearchClinic)
                {
                    Clustering();
                }
            }
        }

        /// <summary>
        /// Creates the ClusterManager for clinic search and makes it the map's marker, info-window
        /// and camera listener, so it can hit-test clusters and regroup items when the zoom
        /// changes.
        /// </summary>
        private void Clustering()
        {
            _clusterManager = new ClusterManager(_context, _map);
            if (_clusterManager.Handle == IntPtr.Zero)
            {
                // No maps-utils library behind the binding: clinics become plain markers.
                _clusterManager = null;
                return;
            }
            _clusterManager.SetOnClusterInfoWindowClickListener(this);
            _clusterManager.SetOnClusterItemInfoWindowClickListener(this);
            _clusterManager.SetOnClusterClickListener(this);
            _clusterManager.SetRenderer(new ClusterPersonRenderer(_context, _map, _clusterManager));
            // The map holds one listener of each kind, so these calls replace the handlers InitMap
            // attached through the MarkerClick and InfoWindowClick events; MapClick stays with
            // Map_MapClick.
            _map.SetOnMarkerClickListener(_clusterManager);
            _map.SetOnInfoWindowClickListener(_clusterManager);
            _map.SetOnCameraChangeListener(_clusterManager);
        }

        /// <summary>
        /// Collects the clinics in a tapped cluster for OnMapInfoClusterGroupClick. The double cast
        /// requires T to be ModelClinics, and any other item type throws InvalidCastException.
        /// Returning false leaves the tap unconsumed, so the default cluster handling still runs.
        /// </summary>
        public bool OnClusterClick(ICluster cluster)
        {
            List<MapMarkerHolder> list = cluster.Items.Cast<MapMarkerHolder>().ToList();

            var infoClusterGroup = new List<ModelClinics>();
            for (int i = 0; i < list.Count; i++)
            {
                infoClusterGroup.Add((ModelClinics)(object)list[i].Item);
            }

            if (OnMapInfoClusterGroupClick != null)
            {
                OnMapInfoClusterGroupClick(infoClusterGroup);
            }

            return false;
        }

        /// <summary>
        /// Marks the tapped item as selected among the clinic-search entries, then returns false so
        /// the map still applies its default handling.
        /// </summary>
        public bool OnClusterItemClick(Java.Lang.Object marker)
        {
            MapMarkerHolder mm = marker.JavaCast<MapMarkerHolder>();
            SetDefaultIconForClusters(mm);
            return false;
        }

        public void OnClusterInfoWindowClick(ICluster cluster)
        {
        }

        /// <summary>
        /// Forwards the Java object of the item whose popup was tapped; taps on a whole cluster's
        /// popup go to OnClusterInfoWindowClick, which does nothing.
        /// </summary>
        public void OnClusterItemInfoWindowClick(Java.Lang.Object marker)
        {
            if (OnMapInfoClusterClick != null)
            {
                OnMapInfoClusterClick(marker);
            }
        }

        /// <summary>
        /// Places a marker at once with the normal icon and records it. The snippet is trimmed and
        /// dropped when blank, so "  12 Oak Rd " becomes "12 Oak Rd" and "   " sets no snippet.
        /// </summary>
        public MapMarkerHolder AddMarker(double latitude, double longitude, string title, string snippet, T item)
        {
            var options = new MarkerOptions();

            options.SetPosition(new LatLng(latitude, longitude));
            options.SetTitle(title);

            if (!(String.IsNullOrEmpty(snippet)) && !string.IsNullOrEmpty(snippet.Trim()))
            {
                options.SetSnippet(snippet.Trim());
            }

            options.SetIcon(BitmapDescriptorFactory.FromBitmap(_markerBitmap));

            // The returned holder is the entry just appended.
            _mapMarkerHolders.Add(new MapMarkerHolder(_map.AddMarker(options), item));

            return _mapMarkerHolders.Last();
        }

        /// <summary>
        /// Adds one clinic-search result. With a cluster manager the item goes into the manager,
        /// which draws it later; otherwise it falls back to AddMarker, so the clinic is also
        /// tracked as a plain marker. Either way an annotation entry is appended and returned.
        /// </summary>
        public MKPointAnnotationHolder<T> AddAnnotationFromClinicSearch(float latitude, float longitude, string title, string snippet, string imageUrl, T item)
        {
            var options = new MarkerOptions();

            options.SetPosition(new LatLng(latitude, longitude));
            options.SetTitle(title);

            if (!(String.IsNullOrEmpty(snippet)) && !string.IsNullOrEmpty(snippet.Trim()))
            {
                options.SetSnippet(snippet.Trim());
            }

            options.SetIcon(BitmapDescriptorFactory.FromBitmap(_markerBitmap));

            if (_clusterManager != null)
            {
                var marker = new MapMarkerHolder(options, item);
                _clusterManager.AddItem(marker);
                _mapPoints.Add(new MKPointAnnotationHolder<T>(marker, title, snippet, imageUrl, item));
            }
            else
            {
                _mapPoints.Add(new MKPointAnnotationHolder<T>(AddMarker(latitude, longitude, title, snippet, item), title, snippet, imageUrl, item));
            }

            return (_mapPoints != null && _mapPoints.Count > 0) ? _mapPoints.Last() : null;
        }

        /// <summary>
        /// Removes everything drawn on the map along with every record, so GetSelectedHolder
        /// returns null afterwards.
        /// </summary>
        public void ClearMarkers()
        {
            _map.Clear();
            _mapMarkerHolders.Clear();
            if (_clusterManager != null)
            {
                _clusterManager.ClearItems();
            }
            if (_mapPoints != null)
            {
                _mapPoints.Clear();
            }
        }

        /// <summary>
        /// Drops only cluster items and clinic-search entries; markers added through AddMarker stay
        /// on the map and in _mapMarkerHolders.
        /// </summary>
        public void ClearClusters()
        {
            if (_clusterManager != null)
            {
                _clusterManager.ClearItems();
            }
            if (_mapPoints != null)
            {
                _mapPoints.Clear();
            }
        }

        public int GetCurrentZoom()
        {
            if ((_map != null) && (_map.CameraPosition != null))
            {
                // The cast truncates the float zoom, so 12.7 gives 12; a result of 0 means there
                // is no map or camera yet.
                return (int)_map.CameraPosition.Zoom;
            }
            return 0;
        }

        /// <summary>
        /// Animates to the point at the given zoom; without a map it does nothing.
        /// </summary>
        public void MoveMapCameraZoom(float lat, float lng, int zoom)
        {
            CameraUpdate center = CameraUpdateFactory.NewLatLngZoom(new LatLng(lat, lng), zoom);

            if (_map != null)
            {
                _map.AnimateCamera(center);
            }
        }

        public void ClearSearchButtonPosition()
        {
            MoveSearchButton(false);
        }

        /// <summary>
        /// Slides the optional search button 170 pixels left when a selection starts and back right
        /// when it ends. The state flag makes repeated calls in the same direction do nothing, so
        /// an x of 500 goes to 330 once and later returns to 500.
        /// </summary>
        void MoveSearchButton(bool toCenter)
        {
            if (_searchButton == null)
                return;

            if (_isSearchButtonAtCenter == toCenter)
                return;

            const int offset = 170;

            if (toCenter)
            {
                var animator = ObjectAnimator.OfFloat(_searchButton, "x", _searchButton.GetX(), _searchButton.GetX() - offset);
                animator.SetInterpolator(new AccelerateDecelerateInterpolator());
                animator.SetDuration(200);
                animator.Start();
            }
            else
            {
                var animator = ObjectAnimator.OfFloat(_searchButton, "x", _searchButton.GetX(), _searchButton.GetX() + offset);
                animator.SetInterpolator(new AccelerateDecelerateInterpolator());
                animator.SetDuration(200);
                animator.Start();
            }

            _isSearchButtonAtCenter = toCenter;
        }

        void Map_InfoWindowClick(object sender, GoogleMap.InfoWindowClickEventArgs e)
        {
            // Only taps on popups of markers in _mapMarkerHolders are forwarded; cluster items
            // have no entry there.
            var holder = _mapMarkerHolders.Find(x => x.Marker.Equals(e.Marker));
            if (holder == null)
                return;

            if (OnMapInfoWindowClick != null)
            {
                OnMapInfoWindowClick(sender, e);
            }
        }

        void Map_MapClick(object sender, GoogleMap.MapClickEventArgs e)
        {
            // Slides the button back only if something was selected, then deselects every plain
            // marker and restores its normal icon.
            if (GetSelectedHolder() != null)
                MoveSearchButton(false);

            SetDefaultIconForMarkers(null);

            if (OnMapClick != null)
            {
                OnMapClick(sender, e);
            }
        }

        void Map_MarkerClick(object sender, GoogleMap.MarkerClickEventArgs e)
        {
            // This is read before the icons change, so the button moves only when going from no
            // selection to a selection, not when hopping between markers.
            var previousHolder = GetSelectedHolder();
            if (previousHolder == null)
                MoveSearchButton(true);

            e.Marker.SetIcon(BitmapDescriptorFactory.FromBitmap(_markerActiveBitmap));
            // Resets every other tracked marker to the normal icon and marks the clicked one
            // selected. A clicked marker that is not in _mapMarkerHolders gets the active icon but
            // is not recorded as selected.
            SetDefaultIconForMarkers(e.Marker);

            // Handled set to false keeps the map's default behaviour of centring on the marker and
            // opening its popup.
            e.Handled = false;
            if (OnMapMarkerClick != null)
            {
                OnMapMarkerClick(sender, e);
            }
        }

        /// <summary>
        /// Selects a holder from code. A holder built without a Marker, such as a cluster item,
        /// matches nothing, so every plain marker is reset and deselected.
        /// </summary>
        public void SelectHolder(MapMarkerHolder holder)
        {
            if (holder == null)
                return;

            MoveSearchButton(true);

            SetDefaultIconForMarkers(holder.Marker);
        }

        public void DeselectHolder()
        {
            MoveSearchButton(false);

            SetDefaultIconForMarkers(null);
        }

        /// <summary>
        /// Marks the matching clinic-search annotation selected. Every other one is deselected and
        /// its stored icon is replaced with the active bitmap, which the renderer applies when it
        /// next draws that item.
        /// </summary>
        private void SetDefaultIconForClusters(MapMarkerHolder exceptMarker)
        {
            foreach (var temp in _mapPoints.Select(p => p.Annotation))
            {
                if (exceptMarker != null && exceptMarker.Equals(temp))
                {
                    temp.Selected = true;
                }
                else if (temp != null)
                {
                    temp.setIcon(BitmapDescriptorFactory.FromBitmap(_markerActiveBitmap));
                    temp.Selected = false;
                }
            }
        }

        /// <summary>
        /// Marks the marker equal to exceptMarker as selected and resets every other marker to the
        /// normal icon; with null, all are reset and deselected. It never sets the active icon, so
        /// callers must do that themselves.
        /// </summary>
        void SetDefaultIconForMarkers(Marker exceptMarker)
        {
            foreach (var temp in _mapMarkerHolders)
            {
                if (exceptMarker != null && exceptMarker.Equals(temp.Marker))
                {
                    temp.Selected = true;
                }
                else if (temp.Marker != null)
                {
                    temp.Marker.SetIcon(BitmapDescriptorFactory.FromBitmap(_markerBitmap));
                    temp.Selected = false;
                }
            }
        }

        public MapMarkerHolder GetSelectedHolder()
        {
            if (_map == null)
                return null;

            // Plain markers are searched first, then clinic-search annotations; if none is
            // selected the result is null.
            return _mapMarkerHolders.Find(x => x.Selected == true) ?? _mapPoints.Select(p => p.Annotation).FirstOrDefault(x => x != null && x.Selected);
        }

        public MKPointAnnotationHolder<T> GetSelectedCluster(Marker marker)
        {
            if (_map == null)
                return null;

            // Matches on title alone, so when two clinics share a name the first one added is
            // returned.
            return _mapPoints.Find(x => x.Title == marker.Title);
        }

        public MapMarkerHolder FindHolderByItem(T item)
        {
            if (_map == null || item == null)
                return null;

            // Searches only among plain markers; a null item or a map not yet initialised gives
            // null.
            return _mapMarkerHolders.Find(x => x.Item.Equals(item));
        }
    }
}
