namespace Rennobex.Droid
{
    using Android.App;

    /// <summary>
    /// The news feed tab activity.
    /// </summary>
    [Activity]
    public class TabLentaOfNewsActivity : TabActivityBase
    {
        /// <summary>
        /// The _news tab.
        /// </summary>
        private TabViewHolder _newsTab;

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
            // The news tab is added first and selected. The second tab hosts EmptyActivity under
            // the "Menu" tag.
            this._newsTab = this.AddTabToActivity(typeof(LentaOfNewsActivity), "News", Resource.Drawable.menustelka2, this.GetString(Resource.String.Lenta), true);
            this._menuTab = this.AddTabToActivity(typeof(EmptyActivity), "Menu", Resource.Drawable.Menu, this.GetString(Resource.String.Menu_text));
            // Set after the tabs are added, so this title replaces any title set while they were
            // being created.
            this.ActionBar.Title = this.GetString(Resource.String.LentaOfNews_text);
        }
    }
}
