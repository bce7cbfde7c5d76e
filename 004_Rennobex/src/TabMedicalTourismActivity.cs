/*
 * Sets up the medical tourism tab screen. Phones get a map tab and a doctor results tab, tablets
 * get only a map tab, and both get a menu tab at the end. GoToResultTabMedicalTourism and
 * GoToMapTab switch tabs by index.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Rennobex.Droid.Core;
using Rennobex.Core.DataAccessLayer;

namespace Rennobex.Droid
{
    /// <summary>
    /// Rotation and screen-size changes do not recreate the activity, so the tabs are kept.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class TabMedicalTourismActivity : LocationTabActivity
    {
        TabViewHolder _tabMedicalTourismAndMapSearch;
        TabViewHolder _tabListExpertMedicalTourismResult;
        TabViewHolder _tabMenu;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            if (!HomeScreen.IsTablet)
            {
                _tabMedicalTourismAndMapSearch = AddTabToActivity(typeof(GmapSearchMedicalTourismActivity), "Map", Resource.Drawable.tab_map_icon, GetString(Resource.String.title_tab_gmap), true);
                _tabListExpertMedicalTourismResult = AddTabToActivity(typeof(ListExpertActivityMedicalTourism), "Doctors", Resource.Drawable.tab_doctor_icon, GetString(Resource.String.tab_title_result), false);                
            }
            else
            {
                _tabMedicalTourismAndMapSearch = AddTabToActivity(typeof(GmapSearchMedicalTourismActivityBaseTabletActivity), "Map", Resource.Drawable.tab_map_icon, GetString(Resource.String.title_tab_gmap), true);              
            }

            // Added last, so the menu tab is at index 2 on phones and at index 1 on tablets.
            _tabMenu = AddTabToActivity(typeof(EmptyActivity), "Menu", Resource.Drawable.tab_menu_icon, GetString(Resource.String.title_tab_menu), null, false);
            ActionBar.Title = GetString(Resource.String.title_tab_medical_tourism);
        }

        public void GoToResultTabMedicalTourism(bool notGoToResultTab = false)
        {
            if (notGoToResultTab)
            {
                TabHost.CurrentTab = 0;
            }
            else
            {
                // On phones, index 1 is the results tab. On tablets it is the menu tab, so the
                // cast below gives null and nothing is reloaded.
                TabHost.CurrentTab = 1;
            }
            // Reloads only when the current tab is the results list. With notGoToResultTab true,
            // tab 0 is the map, so no reload happens.
            var activity = CurrentTabActivity as ListExpertActivityMedicalTourism;
            if (activity != null)
            {
                activity.ReLoadDoctors();
            }
        }

        public void GoToMapTab()
        {
            TabHost.CurrentTab = 0;
        }
    }
}
