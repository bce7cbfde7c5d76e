namespace Rennobex.Droid
{
    using Android.App;

    /// <summary>
    /// The tab submit visit and map.
    /// </summary>
    [Activity(ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize)]
    public class TabSubmitVisitAndMap : TabActivityBase
    {
        /// <summary>
        /// The _submit visit tab.
        /// </summary>
        private TabViewHolder _submitVisitTab;

        /// <summary>
        /// The _map tab.
        /// </summary>
        private TabViewHolder _mapTab;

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
            // Submit visit is tab 0 and Map is tab 1. Menu must stay last, because the base class
            // turns the last tab into the drawer trigger.
            this._submitVisitTab = this.AddTabToActivity(typeof(SubmitVisitAcivity), "SubmitVisit", Resource.Drawable.Visit, this.GetString(Resource.String.SubmitVisit_text), true);
            this._mapTab = this.AddTabToActivity(typeof(PointScheduleMapActivity), "Map", Resource.Drawable.Map, this.GetString(Resource.String.MapTab_text));
            this._menuTab = this.AddTabToActivity(typeof(EmptyActivity), "Menu", Resource.Drawable.Menu, this.GetString(Resource.String.Menu_text));
            this.ActionBar.Title = this.GetString(Resource.String.HeaderSubmitVisit);
        }

        /// <summary>
        /// The on start.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            // This replaces the adapter after base.OnStart, so this screen always gets the flyout
            // menu whatever _isAutorized holds.
            this._listViewMenu.Adapter = new FlyoutMenuAdapter(this);
        }
    }
}
