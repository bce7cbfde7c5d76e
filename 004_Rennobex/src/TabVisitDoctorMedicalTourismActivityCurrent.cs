/*
 * Builds a two-tab screen, with a schedule tab hosting the doctor-visit activity and a menu tab
 * hosting an empty activity, then sets the action bar title.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Rennobex.Droid
{
	/// <summary>
	/// Screen size and orientation changes are handled in place, so rotation does not recreate the
	/// activity and rerun tab setup.
	/// </summary>
	[Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
	public class TabVisitDoctorMedicalTourismActivityCurrent : TabActivityBase
	{
		TabViewHolder _tabForm, _tabMenu;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			_tabForm = AddTabToActivity(typeof(VisitDoctorMedicalTourismActivity), "Schedule", Resource.Drawable.schedule, GetString(Resource.String.visit_to_doctor),
				GetString(Resource.String.visit_to_doctor), true);
			
			_tabMenu = AddTabToActivity(typeof(EmptyActivity), "Menu", Resource.Drawable.slidemenu, GetString(Resource.String.menu), null, false);


			ActionBar.Title = "Текущая запись";
		}
	}
}
