namespace Rennobex.Droid
{
    using System;

    using Android.App;

    /// <summary>
    /// The tab list search map.
    /// </summary>
    [Activity(ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize)]
    public class TabListSearchMapActivity : LocationTabActivity
    {
        /// <summary>
        /// The img tab 0.
        /// </summary>
        TabViewHolder imgTab0;

        /// <summary>
        /// The img tab 1.
        /// </summary>
        TabViewHolder imgTab1;

        /// <summary>
        /// The img tab 2.
        /// </summary>
        TabViewHolder imgTab2;

        /// <summary>
        /// The on create.
        /// </summary>
        /// <param name="savedInstanceState">
        /// The saved instance state.
        /// </param>
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The field names do not follow tab indices. Map is tab 0, Doctors is tab 1, and Menu
            // is tab 2 and last, as the base class requires.
            this.imgTab1 = this.AddTabToActivity(typeof(GmapSearchExpertActivity), "Map", Resource.Drawable.Map, this.GetString(Resource.String.MapTab_text), this.GetString(Resource.String.HeaderExpertList), true);
            this.imgTab2 = this.AddTabToActivity(typeof(ListExpertActivity), "Doctors", Resource.Drawable.Doctors, this.GetString(Resource.String.Doctors_text), this.GetString(Resource.String.ListExpert_text));
            this.imgTab0 = this.AddTabToActivity(typeof(EmptyActivity), "Menu", Resource.Drawable.Menu, this.GetString(Resource.String.Menu_text));

            if (this.ActionBar != null)
            {
                this.ActionBar.Title = this.GetString(Resource.String.HeaderExpertList);
            }
        }

        /// <summary>
        /// The go to result tab.
        /// </summary>
        public void GoToResultTab()
        {
            // Setting CurrentTab raises TabChanged synchronously, which refreshes
            // CurrentTabActivity before the cast below. The cast yields null if tab 1 holds some
            // other activity.
            this.TabHost.CurrentTab = 1;
            var a = this.CurrentTabActivity as ListExpertActivity;
            if (a != null)
            {
                a.ReLoadDoctors();
            }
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
