/*
 * Base map for the medical-tourism doctor search; subclasses supply a layout containing
 * gmapviewSearch and place the markers. OnCreate wires an info-window tap to open that clinic's
 * details. It then waits for the search dialog's data sources and, if ManagerClinic has no clinic
 * list yet, for all clinics before calling FillMapWithMarkers. The class also serves as the tab's
 * options menu, whose search item opens SearchMedicalTourismDialog.
 */
using Android.Gms.Maps;
using Android.OS;
using Android.Views;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Droid.Core;

namespace Rennobex.Droid
{
    /// <summary>
    /// Карта поиска врачей медицинского туризма: клиники найденных врачей, фильтр SearchMedicalTourismDialog.
    /// </summary>
    public abstract class GmapSearchMedicalTourismActivityBase
        : GmapActivityBase<ModelClinics>, IOptionsMenuPreparation
    {
        public abstract void SetContentLayout();

        public virtual void FillMapWithMarkers()
        {
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Must run before the map view lookup, because the view comes from the subclass
            // layout.
            SetContentLayout();
            _mapView = FindViewById<MapView>(Resource.Id.gmapviewSearch);
            _mapView.OnCreate(savedInstanceState);

            _gmapHolder.OnMapInfoWindowClick += (object sender, GoogleMap.InfoWindowClickEventArgs arg) =>
            {
                // Uses the holder's selected marker rather than the event arguments; with no
                // marker selected, the tap is ignored.
                GmapHolder<ModelClinics>.MapMarkerHolder holder = _gmapHolder.GetSelectedHolder();
                if (holder != null)
                {
                    TabClinicDetailsActivity.Clinic = holder.Item;
                    StartActivity(typeof(TabClinicDetailsActivity));
                }
            };

            // OnCreate is async void, so the activity lifecycle goes on while these loads run;
            // markers are filled only after both finish.
            await SearchMedicalTourismDialog.InitDataSources();
            if (ManagerClinic.ListModelClinics == null)
            {
                await ApiHelper.LoadAllClinics();
            }

            FillMapWithMarkers();
        }

        protected override void OnResume()
        {
            base.OnResume();

            CoreStaticData.IsSearchClinic = false;

            if (_gmapHolder != null && _gmapHolder.IsMapReady)
            {
                _gmapHolder.ClearSearchButtonPosition();
            }

            // Inside a tab host the parent owns the action bar, so the parent is asked to rebuild
            // its menu.
            if (Parent != null)
            {
                Parent.InvalidateOptionsMenu();
            }
        }

        public void CreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.searchdoctor_menu, menu);
        }

        public void PrepareOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.searchdoctor_menu, menu);
        }

        public bool OptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menuSearch)
            {
                // When hosted in a tab, the dialog is created with the parent activity.
                var dialog = new SearchMedicalTourismDialog(Parent ?? this);
                dialog.Show(FragmentManager, StaticData.Tag);
                return true;
            }

            return false;
        }
    }
}
