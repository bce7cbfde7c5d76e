/*
 * Map screen for the doctor held in the static DoctorInfoActivity.SelectedDoctor. It shows a
 * doctor card above a MapView, with a marker for each clinic where the doctor works and the camera
 * at their average position, zoom 12. OnCreate sets up the layout and forwards savedInstanceState
 * to the MapView. FillMap runs on post-resume and on map readiness, and returns until the map is
 * ready. Back presses go to the hosting TabDoctorDetailsActivity when there is one, and otherwise
 * to the default handling.
 */
using Android.App;
using Android.Gms.Common;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Views;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rennobex.Droid
{
	[Activity(Theme = "@style/ThemeWhiteSupport")]
	public class GmapSomePointActivity : GmapActivityBase<ModelClinics>
    {
        private View _doctorItem;

        public override void OnBackPressed()
        {
            var tabActivity = Parent as TabDoctorDetailsActivity;
            if (tabActivity != null)
            {
                tabActivity.GoBack();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.map_view_layout);
            _mapView = FindViewById<MapView>(Resource.Id.map);
            // A MapView needs its lifecycle calls forwarded by hand; this one passes the saved
            // state so the map can restore itself.
            _mapView.OnCreate(savedInstanceState);
            _doctorItem = FindViewById(Resource.Id.main_list_item);
            _doctorItem.FillInfo(this, DoctorInfoActivity.SelectedDoctor);
        }

        protected override void OnResume()
        {
            base.OnResume();

            // The card's chat availability is refreshed on every resume, and only when both the
            // card view and a selected doctor exist.
            if (_doctorItem != null && DoctorInfoActivity.SelectedDoctor != null)
            {
                _doctorItem.RefreshChatAvabilityStatus(this, DoctorInfoActivity.SelectedDoctor);
            }
        }


        protected override void OnPostResume()
        {
            base.OnPostResume();
            FillMap();
        }

        public override void InitAfterMapReady()
        {
            FillMap();
        }

        private void FillMap()
        {
            if (_gmapHolder == null || !_gmapHolder.IsMapReady)
            {
                return;
            }
            if ((ManagerClinic.ListModelClinics != null) && (DoctorInfoActivity.SelectedDoctor != null))
            {
                var listExpertClinicIds = DoctorInfoActivity.SelectedDoctor.Clinics.GetRecordList().ToListByType<ModelClinicSpecialityIds>();
                var listClinicId = listExpertClinicIds.ToClinicIdsList();
                // This keeps only the shared clinics whose ClinicId appears in the doctor's clinic
                // id list. Where is deferred, so the filter is re-evaluated by Any, by the loop
                // and by each Count below.
                IEnumerable<ModelClinics> list = ManagerClinic.ListModelClinics.Where(c => listClinicId.IndexOf(c.ClinicId) > -1);
                if (list.Any())
                {
                    var latitude = 0f;
                    var longitude = 0f;
                    foreach (var item in list)
                    {
                        _gmapHolder.AddMarker(item.ClinicLatitude, item.ClinicLongitude, item.ClinicName, item.ClinicAddress, item);
                        latitude += item.ClinicLatitude;
                        longitude += item.ClinicLongitude;
                    }

                    // Example: clinics at longitudes 30 and 31 give a centre of 30.5. The Any
                    // check above guarantees that the divisor is at least 1.
                    latitude = latitude/list.Count();
                    longitude = longitude/list.Count();
                    _gmapHolder.MoveMapCameraZoom(latitude, longitude, 12);
                }
            }
        }
    }
}
