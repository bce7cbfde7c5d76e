/*
 * Provides two abstract base screens, each wrapping a Google MapView and a GmapHolder built with
 * the hospital and clinic bitmaps. GmapActivityBase leaves the layout to subclasses, which must
 * assign _mapView, and may assign _btnSearch, in their own OnCreate. GmapFragmentActivity inflates
 * a full-screen map itself. In both, OnResume forwards the lifecycle call to the MapView,
 * initialises the holder while it is not yet ready, and then calls the InitAfterMapReady hook on
 * every resume.
 */
using Android.Gms.Maps;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using Rennobex.Droid.Core;

namespace Rennobex.Droid
{
    /// <summary>
    /// Экран с картой: держит карту (MapView) и ее маркеры (GmapHolder).
    /// </summary>
    public abstract class GmapActivityBase<T> : BaseFragmentActivity
    {
        protected GmapHolder<T> _gmapHolder;
        protected MapView _mapView;
        protected ImageButton _btnSearch;

        /// <summary>
        /// Called on every resume after the holder has been given the map; subclasses override it
        /// to do map-dependent work.
        /// </summary>
        public virtual void InitAfterMapReady()
        {
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _gmapHolder = new GmapHolder<T>(this,
                BitmapFactory.DecodeResource(Resources, Resource.Drawable.Hospital),
                BitmapFactory.DecodeResource(Resources, Resource.Drawable.clinic_d));
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Until a subclass assigns a map view, resume does no map work and skips the hook.
            if (_mapView == null)
            {
                return;
            }

            _mapView.OnResume();
            if (!_gmapHolder.IsMapReady)
            {
                // The holder is initialised only while IsMapReady is false, so later resumes keep
                // the existing map.
                _gmapHolder.InitMap(_mapView.Map, _btnSearch);
            }

            InitAfterMapReady();
        }


        protected override void OnDestroy()
        {
            if (_mapView != null)
            {
                _mapView.OnDestroy();
            }

            base.OnDestroy();
        }
    }

    /// <summary>
    /// Экран-карта без своей разметки: карта на весь экран.
    /// </summary>
    public abstract class GmapFragmentActivity<T> : Android.App.Activity
    {
        protected GmapHolder<T> _gmapHolder;
        private MapView _mapView;

        public virtual void InitAfterMapReady()
        {
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.map_view);
            _mapView = FindViewById<MapView>(Resource.Id.map);
            _mapView.OnCreate(savedInstanceState);
            _gmapHolder = new GmapHolder<T>(this,
                BitmapFactory.DecodeResource(Resources, Resource.Drawable.Hospital),
                BitmapFactory.DecodeResource(Resources, Resource.Drawable.clinic_d));
        }

        protected override void OnResume()
        {
            base.OnResume();
            _mapView.OnResume();
            if (!_gmapHolder.IsMapReady)
            {
                _gmapHolder.InitMap(_mapView.Map);
            }

            InitAfterMapReady();
        }


        protected override void OnDestroy()
        {
            _mapView.OnDestroy();
            base.OnDestroy();
        }
    }
}
