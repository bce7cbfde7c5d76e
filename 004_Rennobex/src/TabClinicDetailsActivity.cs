/*
 * Shows one clinic, taken from the static Clinic property, as a tab screen with clinic info, map,
 * doctors, reviews and a final Menu tab. Before the tabs are added, it fills an info layout and
 * copies the clinic into the static start items of the review and info screens. OnStart copies the
 * clinic to the review screen again before the base builds the drawer menu, whose Clinic row
 * appears only while this property is set.
 */
namespace Rennobex.Droid
{
    using Android.App;
    using Android.Content.PM;
    using Android.Views;
    using Android.Widget;

    using Rennobex.Core.BusinessLayer.Models;

    /// <summary>
    /// The tab clinic details.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class TabClinicDetailsActivity : TabActivityBase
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
        /// The img tab 3.
        /// </summary>
        TabViewHolder imgTab3;

        /// <summary>
        /// Gets selected clinic.
        /// </summary>
        public static ModelClinics Clinic { get; set; }

        /// <summary>
        /// The on create.
        /// </summary>
        /// <param name="bundle">
        /// The bundle.
        /// </param>
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            // The base call must come first, because it sets the content layout and wires tab
            // handling before any lookup or AddTab.
            base.OnCreate(bundle);

            // If main_content is missing from the layout, the info panel is skipped.
            var layout = this.FindViewById<FrameLayout>(Resource.Id.main_content);
            if (layout != null)
            {
                View view = this.LayoutInflater.Inflate(Resource.Layout.ClinicInfo, layout);
                StaticData.FillInfo(view, this, null, Clinic);
            }

            // These are set before the tabs are added so that the tab screens see this clinic when
            // they are created.
            ReviewActivity.ItemForStart 
                = ClinicInfoActivity.SelectedClinic 
                    = Clinic;

            // Added first with isSelected true, so this becomes tab 0 and the current tab
            // activity.
            this.imgTab3 = this.AddTabToActivity(typeof(ClinicInfoActivity), "Clinic", Resource.Drawable.Info, this.GetString(Resource.String.Clinic_text), true);
            this.imgTab0 = this.AddTabToActivity(typeof(GmapOnePointActivity), "Map", Resource.Drawable.Map, this.GetString(Resource.String.MapTab_text));
            // The device type picks the doctors list class; the tag is "Doctors" either way.
            this.imgTab1 = HomeScreen.IsTablet ? this.AddTabToActivity(typeof(ListDoctorsFromClinicTabletActivity), "Doctors", Resource.Drawable.Doctors, this.GetString(Resource.String.Doctors_text)) : this.AddTabToActivity(typeof(ListDoctorsFromClinicActivity), "Doctors", Resource.Drawable.Doctors, this.GetString(Resource.String.Doctors_text));
            this.imgTab2 = this.AddTabToActivity(typeof(ReviewActivity), "Review", Resource.Drawable.Review, this.GetString(Resource.String.Review_text));
            // The Menu tab must be the last one, because TabActivityBase treats the last tab as
            // the drawer opener and restores the previous selection.
            this.AddTabToActivity(typeof(EmptyActivity), "Menu", Resource.Drawable.Menu, this.GetString(Resource.String.Menu_text));
            this.ActionBar.Title = this.GetString(Resource.String.HeaderClinicDetails);
        }

        /// <summary>
        /// The on start.
        /// </summary>
        protected override void OnStart()
        {
            // Reset on each start, since TabDoctorDetailsActivity writes the same static.
            ReviewActivity.ItemForStart = Clinic;
            base.OnStart();
        }

        /// <summary>
        /// To back tab.
        /// </summary>
        public void ToBackTab()
        {
            // Nothing happens at tab 0; otherwise it steps one tab left, for example from reviews
            // (3) to doctors (2).
            if (this.TabHost.CurrentTab != 0)
            {
                this.TabHost.CurrentTab = this.TabHost.CurrentTab - 1;
            }
        }
    }
}
