namespace Rennobex.Droid
{
    using Android.App;
    using Android.Content.PM;

    /// <summary>
    /// The tablet main tab activity.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class TabletMainTabActivity : LocationTabActivity
    {
        /// <summary>
        /// The _img tab 0.
        /// </summary>
        private TabViewHolder _imgTab0;

        /// <summary>
        /// The _img tab 1.
        /// </summary>
        private TabViewHolder _imgTab1;

        /// <summary>
        /// The instance.
        /// </summary>
        private static TabletMainTabActivity instance;

        /// <summary>
        /// The on create.
        /// </summary>
        /// <param name="savedInstanceState">
        /// The saved instance state.
        /// </param>
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Holds the most recently created instance for the static GoToResultTab.
            instance = this;
            // This overload also passes the doctors list caption as the tab's action bar title.
            this._imgTab1 = this.AddTabToActivity(typeof(GmapSearchExpertTabletActivity), "Doctors", Resource.Drawable.Map, this.GetString(Resource.String.MapTab_text), this.GetString(Resource.String.DoctorsListCaption), true);
            this.AddTabToActivity(typeof(EmptyActivity), "Menu", Resource.Drawable.Menu, this.GetString(Resource.String.Menu_text));
        }

        /// <summary>
        /// The go to result tab.
        /// </summary>
        public static void GoToResultTab()
        {
            // Acts on the last created instance. It throws NullReferenceException if no instance
            // has been created yet.
            instance.TabHost.CurrentTab = 0;
        }
    }
}
