namespace Rennobex.Droid
{
    using Android.App;

    /// <summary>
    /// The tab my clinics activity (drawer row "My clinics").
    /// </summary>
    [Activity]
    public class TabMyClinicsActivity : TabActivityBase
    {
        /// <summary>
        /// The _my clinics tab.
        /// </summary>
        private TabViewHolder _myClinicsTab;

        /// <summary>
        /// The _menu tab.
        /// </summary>
        private TabViewHolder _menuTab;

        /// <summary>
        /// The on create.
        /// </summary>
        /// <param name="bundle">
        /// The bundle.
        /// </param>
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            // The clinics list is added first and selected. The second tab hosts EmptyActivity
            // under the "Menu" tag.
            this._myClinicsTab = this.AddTabToActivity(typeof(MyClinicsActivity), "MyClinics", Resource.Drawable.Clinics, this.GetString(Resource.String.MyClinics_text), true);
            this._menuTab = this.AddTabToActivity(typeof(EmptyActivity), "Menu", Resource.Drawable.Menu, this.GetString(Resource.String.Menu_text));
            // Set after the tabs are added, so this title replaces any title set while they were
            // being created.
            this.ActionBar.Title = this.GetString(Resource.String.MyClinics_text);
        }
    }
}
