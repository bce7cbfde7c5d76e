/*
 * Shows the statically set SelectedClinic as a list through ClinicInfoAdapter, hiding the progress
 * view at once because nothing is loaded here. When hosted in TabClinicDetailsActivity, Back first
 * walks that tab's navigation stack and leaves the activity only when the stack is empty.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Droid.Core;

namespace Rennobex.Droid
{
    /// <summary>
    /// Вкладка "Клиника": сведения о выбранной клинике (ClinicInfoAdapter).
    /// </summary>
    [Activity]
    public class ClinicInfoActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Выбранная клиника.
        /// </summary>
        public static ModelClinics SelectedClinic { get; set; }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.list_only_list_common);
            // The shared list layout includes a progress view that this screen does not use.
            HideView(FindViewById(Resource.Id.progress), true, true);

            var listView = FindViewById<ListView>(Resource.Id.listView);
            listView.Adapter = new ClinicInfoAdapter(this, SelectedClinic);
        }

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
    }
}
