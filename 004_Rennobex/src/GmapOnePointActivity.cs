/*
 * Shows the clinic held in the static TabClinicDetailsActivity.Clinic as a single marker, with the
 * camera on it at zoom 18. As on the other map screens, FillMap runs on post-resume and on map
 * readiness, and it returns until the map is ready. Back presses go to the hosting tab activity
 * while its tab navigation stack has entries, and otherwise fall through to the default behaviour.
 */
using Android.App;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Droid.Core;

namespace Rennobex.Droid
{
    [Activity]
    public class GmapOnePointActivity : GmapFragmentActivity<ModelClinics>
    {
       

        public override void OnBackPressed()
        {
            var tabActivity = Parent as TabClinicDetailsActivity;
            if (tabActivity != null && tabActivity.NavigationStackTabs.Count > 0)
            {
                tabActivity.GoBack();
            }
            else
            {
                base.OnBackPressed();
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

        protected override void OnResume()
        {
            // The shared search flag is reset before the parent is asked to rebuild its options
            // menu, so the menu is built with the flag already false.
            CoreStaticData.IsSearchClinic = false;
            if (Parent != null)
            {
                Parent.InvalidateOptionsMenu();
            }
            base.OnResume();
        }

        private void FillMap()
        {
            if (_gmapHolder == null || !_gmapHolder.IsMapReady)
            {
                return;
            }
            if (TabClinicDetailsActivity.Clinic != null)
            {
                _gmapHolder.AddMarker(TabClinicDetailsActivity.Clinic.ClinicLatitude, TabClinicDetailsActivity.Clinic.ClinicLongitude,
                    TabClinicDetailsActivity.Clinic.ClinicName,
                    TabClinicDetailsActivity.Clinic.ClinicAddress, TabClinicDetailsActivity.Clinic);
                // Zoom 18 is fixed here, unlike the average-based centring on the multi-clinic
                // screens.
                _gmapHolder.MoveMapCameraZoom(TabClinicDetailsActivity.Clinic.ClinicLatitude, TabClinicDetailsActivity.Clinic.ClinicLongitude, 18);
            }
        }
    }
}
