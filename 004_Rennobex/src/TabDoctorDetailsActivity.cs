/*
 * Shows the doctor held in DoctorInfoActivity.SelectedDoctor as a tab screen with schedule, info,
 * map, reviews and a final Menu tab. OnCreate is async: after the base setup, it awaits a server
 * check of the doctor's access to the "tourism" form. The result decides the schedule tab: the
 * medical tourism visit screen when a form list comes back, and otherwise the plain schedule
 * screen for phone or tablet. The doctor is kept in a field so that OnStart can write it back into
 * the shared statics read by the review and info screens.
 */
namespace Rennobex.Droid
{
    using System;
    using System.Collections.Generic;

    using Android.App;
    using Android.OS;

    using Rennobex.Core.BusinessLayer.Models;
    using Rennobex.Core.BusinessLayer.Models.Meta;
    using Rennobex.Core.DataAccessLayer;

    /// <summary>
    /// The tab doctor details.
    /// </summary>
    [Activity]
    public class TabDoctorDetailsActivity : TabActivityBase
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
        /// The selected doctor.
        /// </summary>
        private ModelExpert selectedDoctor;

        /// <summary>
        /// The on create.
        /// </summary>
        /// <param name="bundle">
        /// The bundle.
        /// </param>
        protected override async void OnCreate(Bundle bundle)
        {
            // The base setup must run first, because it sets the layout and tab handling before
            // any tab is added.
            base.OnCreate(bundle);
            // Keeps a copy of the doctor, so that later changes to the static by other screens
            // don't change this screen, and OnStart can restore the statics from this copy.
            this.selectedDoctor = DoctorInfoActivity.SelectedDoctor;
            ReviewActivity.ItemForStart = this.selectedDoctor;
            // OnCreate returns at this await, so OnStart and the drawer menu may run before any
            // tab exists. The tabs are added only when the request finishes. A null selected
            // doctor throws here when ExpertId is read.
            List <ModelListClinicService> form = await ApiHelper.CheckAcessToForm(this.selectedDoctor.ExpertId, "tourism");

            // Cleared on every creation, whichever branch follows.
            VisitDoctorMedicalTourismActivity.CurrentExpertForDragForm = null;
            // Any non-null list, even an empty one, selects the tourism branch.
            if (form != null)
            {
                // These statics are set before the tab is added, so the tourism schedule screen
                // has the doctor and form list when it is created.
                VisitDoctorMedicalTourismActivity.SelectedDoctor = this.selectedDoctor;
                VisitDoctorMedicalTourismActivity.CurrentModelListClinicService = form;

                // Added first with isSelected true, so the schedule is tab 0 and the current tab
                // activity.
                this.imgTab0 = this.AddTabToActivity(typeof(VisitDoctorMedicalTourismActivity), "Schedule", Resource.Drawable.DDSchedule, this.GetString(Resource.String.Schedule_text), true);
                this.imgTab1 = this.AddTabToActivity(typeof(DoctorInfoActivity), "Doctor", Resource.Drawable.Info, this.GetString(Resource.String.Info_text));
                this.imgTab2 = this.AddTabToActivity(typeof(GmapSomePointActivity), "Map", Resource.Drawable.Map, this.GetString(Resource.String.MapTab_text));
                this.imgTab3 = this.AddTabToActivity(typeof(ReviewActivity), "Review", Resource.Drawable.Review, this.GetString(Resource.String.Review_text));
                this.AddTabToActivity(typeof(EmptyActivity), "Menu", Resource.Drawable.Menu, this.GetString(Resource.String.Menu_text));
            }
            else
            {
                // In this branch, the device type picks the schedule class; the tag and position
                // are the same as in the tourism branch.
                this.imgTab0 = this.AddTabToActivity(HomeScreen.IsTablet ? typeof(DoctorScheduleTabletActivity) : typeof(DoctorScheduleActivity), "Schedule", Resource.Drawable.DDSchedule, this.GetString(Resource.String.Schedule_text), true);
                this.imgTab1 = this.AddTabToActivity(typeof(DoctorInfoActivity), "Doctor", Resource.Drawable.Info, this.GetString(Resource.String.Info_text), isSelected: false);
                this.imgTab2 = this.AddTabToActivity(typeof(GmapSomePointActivity), "Map", Resource.Drawable.Map, this.GetString(Resource.String.MapTab_text));
                this.imgTab3 = this.AddTabToActivity(typeof(ReviewActivity), "Review", Resource.Drawable.Review, this.GetString(Resource.String.Review_text));
                // The Menu tab must stay last, because TabActivityBase treats the last tab as the
                // drawer opener.
                this.AddTabToActivity(typeof(EmptyActivity), "Menu", Resource.Drawable.Menu, this.GetString(Resource.String.Menu_text));
            }

            // The title is set only after the await, so it appears once the tabs are in place.
            this.ActionBar.Title = this.GetString(Resource.String.HeaderDoctorDetails);
        }

        /// <summary>
        /// The on start.
        /// </summary>
        protected override void OnStart()
        {
            // Restores both statics from this screen's doctor on every start, since other screens
            // may have replaced them while this one was hidden.
            ReviewActivity.ItemForStart = DoctorInfoActivity.SelectedDoctor = this.selectedDoctor;
            base.OnStart();
        }

        /// <summary>
        /// To back tab.
        /// </summary>
        public void ToBackTab()
        {
            // Nothing happens at tab 0; otherwise it steps one tab left, for example from map (2)
            // to info (1).
            if (this.TabHost.CurrentTab != 0)
            {
                this.TabHost.CurrentTab = this.TabHost.CurrentTab - 1;
            }
        }
    }
}
