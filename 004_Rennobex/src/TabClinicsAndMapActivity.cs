namespace Rennobex.Droid
{
    using Android.App;
    using Android.Content.PM;

    /// <summary>
    /// The tab clinics and map.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class TabClinicsAndMapActivity : TabActivityBase
    {
        /// <summary>
        /// The _tab clinics.
        /// </summary>
        private TabViewHolder _tabClinics;

        /// <summary>
        /// The _tab map.
        /// </summary>
        private TabViewHolder _tabMap;

        /// <summary>
        /// The _tab menu.
        /// </summary>
        private TabViewHolder _tabMenu;

        /// <summary>
        /// The on create.
        /// </summary>
        /// <param name="bundle">
        /// The bundle.
        /// </param>
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            // ConfigurationChanges keeps this activity alive on rotation, so these tabs are built
            // only once. Menu must stay the last tab added, because the base class treats the last
            // tab as the drawer trigger.
            base.OnCreate(bundle);
            if (!HomeScreen.IsTablet)
            {
                // On phones the tabs are Map 0, Clinics 1 and Menu 2. On tablets they are Map 0
                // and Menu 1.
                this._tabMap = this.AddTabToActivity(typeof(GmapSearchClinicActivity), "Map", Resource.Drawable.Map, this.GetString(Resource.String.MapTab_text), true);
                this._tabClinics = this.AddTabToActivity(typeof(ListClinicActivity), "Clinics", Resource.Drawable.Clinics, this.GetString(Resource.String.Clinics_text), false);
                this._tabMenu = this.AddTabToActivity(typeof(EmptyActivity), "Menu", Resource.Drawable.Menu, this.GetString(Resource.String.Menu_text));
            }
            else
            {
                this._tabMap = this.AddTabToActivity(typeof(GmapSearchClinicTabletActivity), "Map", Resource.Drawable.Map, this.GetString(Resource.String.MapTab_text), true);
                this._tabMenu = this.AddTabToActivity(typeof(EmptyActivity), "Menu", Resource.Drawable.Menu, this.GetString(Resource.String.Menu_text));
            }

            this.ActionBar.Title = this.GetString(Resource.String.HeaderClinicsAndMap);
        }

        /// <summary>
        /// The go to result tab.
        /// </summary>
        /// <param name="notGoToResultTab">
        /// The not go to result tab.
        /// </param>
        public void GoToResultTab(bool notGoToResultTab = false)
        {
            // These indices follow the order in which OnCreate adds tabs. Tab 0 is Map on both
            // layouts.
            if (notGoToResultTab)
            {
                this.TabHost.CurrentTab = 0;
                return;
            }

            this.TabHost.CurrentTab = 1;
        }

        /// <summary>
        /// The go to map tab.
        /// </summary>
        public void GoToMapTab()
        {
            this.TabHost.CurrentTab = 0;
        }
    }
}
