namespace Rennobex.Droid
{
    using Android.App;

    /// <summary>
    /// The tab my visits activity.
    /// </summary>
    [Activity]
    public class TabMyVisitsAndProfileActivity : TabActivityBase
    {
        /// <summary>
        /// The _favorites tab.
        /// </summary>
        private TabViewHolder _favoritesTab;

        /// <summary>
        /// The _current visit tab.
        /// </summary>
        private TabViewHolder _currentVisitTab;

        /// <summary>
        /// The _visit history tab.
        /// </summary>
        private TabViewHolder _visitHistoryTab;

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
            // The attribute has no ConfigurationChanges, so rotation recreates this activity and
            // runs OnCreate again.
            base.OnCreate(bundle);
            // The first two tabs use the bool overload and so get an empty action bar title, while
            // the third gets null. Menu is added last so the base class opens the drawer for it.
            this._favoritesTab = this.AddTabToActivity(typeof(MyFavoritesActivity), "MyFavorites", Resource.Drawable.Favorites, this.GetString(Resource.String.HeaderFavorites), true);
            this._currentVisitTab = this.AddTabToActivity(typeof(MyCurrentVisitsActivity), "MyCurrentVisits", Resource.Drawable.Visit, this.GetString(Resource.String.HeaderCurrentVisits), false);
            this._visitHistoryTab = this.AddTabToActivity(typeof(MyOldVisitsActivity), "MyOldVisits", Resource.Drawable.OldVisit, this.GetString(Resource.String.HeaderVisitHistory));
            this._menuTab = this.AddTabToActivity(typeof(EmptyActivity), "Menu", Resource.Drawable.Menu, this.GetString(Resource.String.Menu_text));
            this.ActionBar.Title = this.GetString(Resource.String.HeaderMyVisitsAndProfile);
        }
    }
}
