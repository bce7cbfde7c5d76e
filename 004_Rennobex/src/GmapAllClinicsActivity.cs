/*
 * Places a marker for each clinic in the shared clinic list and centres the camera on their
 * average position. FillMap is called from both OnPostResume and InitAfterMapReady because either
 * event can happen last. It does nothing until the map holder reports that the map is ready.
 * Unless all-country mode is on, the list is first narrowed to the current location id.
 */
using System.Linq;
using Android.App;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Rennobex.Core;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Droid.Core;

namespace Rennobex.Droid
{
	[Activity]
    public class GmapAllClinicsActivity : GmapFragmentActivity<ModelClinics>
    {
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
            if (ManagerClinic.ListModelClinics != null)
            {
                var idLocation = SettingsDataContext.CurrentLocationId;
                System.Collections.Generic.IEnumerable<ModelClinics> list = null;

                if (!ManagerLocationCity.IsAllCountry)
                {
                    // Where is deferred, so the filter runs again each time list is enumerated:
                    // once in the loop and once in Count.
                    list = ManagerClinic.ListModelClinics.Where(c => c.LocationId == idLocation);
                }
                else
                {
                    list = ManagerClinic.ListModelClinics;
                }

                var latitude = 0f;
                var longitude = 0f;
                foreach (var item in list)
                {
                    _gmapHolder.AddMarker(item.ClinicLatitude, item.ClinicLongitude, item.ClinicName, item.ClinicAddress, item);
                    latitude += item.ClinicLatitude;
                    longitude += item.ClinicLongitude;
                }
                // Example: clinics at latitudes 50 and 52 sum to 102 and count is 2, so the centre
                // latitude is 51. An empty list leaves the camera where it is.
                var count = list.Count();
                if (count > 0)
                    _gmapHolder.MoveMapCameraZoom(latitude/count, longitude/count, _gmapHolder.PreferredZoomLevel);
            }
        }
    }
}
