/*
 * Shows on the map the clinic of the visit time chosen in TimeGroupAdapter.SelectedTime, looked up
 * by ClinicId in ManagerClinic.ListModelClinics. Back presses go first through the parent
 * TabSubmitVisitAndMap navigation stack.
 */
using System.Linq;
using Android.App;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Droid.Core;

namespace Rennobex.Droid
{
    /// <summary>
    /// The map tab of the visit: the clinic of the chosen time.
    /// </summary>
    [Activity]
    public class PointScheduleMapActivity : GmapFragmentActivity<ModelClinics>
    {
        public override void OnBackPressed()
        {
            var tabActivity = Parent as TabSubmitVisitAndMap;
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
            // FillMap runs both here and when the map becomes ready, since either can come first;
            // the guard in FillMap skips the call made too early.
            FillMap();
        }

        public override void InitAfterMapReady()
        {
            FillMap();
        }

        private void FillMap()
        {
            var selectedTime = TimeGroupAdapter.SelectedTime;
            if (_gmapHolder == null || !_gmapHolder.IsMapReady || selectedTime == null || ManagerClinic.ListModelClinics == null)
            {
                return;
            }

            var clinic = ManagerClinic.ListModelClinics.FirstOrDefault(c => c.ClinicId == selectedTime.ClinicId);
            if (clinic != null)
            {
                // Clearing first keeps a single marker when the map is filled again on each
                // resume; with no matching clinic the map is left unchanged.
                _gmapHolder.ClearMarkers();
                // The address of the chosen time is preferred over the clinic's own address
                // whenever it is set.
                _gmapHolder.AddMarker(clinic.ClinicLatitude, clinic.ClinicLongitude, clinic.ClinicName, selectedTime.ClinicAddress ?? clinic.ClinicAddress, clinic);
                _gmapHolder.MoveMapCameraZoom(clinic.ClinicLatitude, clinic.ClinicLongitude, 16);
            }
        }
    }
}
