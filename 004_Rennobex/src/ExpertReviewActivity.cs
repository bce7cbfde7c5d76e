using System;
using System.Linq;
using System.Net;

using Android.App;
using Android.Content;
using Android.OS;

using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.DataAccessLayer;

namespace Rennobex.Droid
{
	/// <summary>
	/// The push target after a visit (extras push_id: the visit, push_value: its url): the doctor's card and the review of the visit, posted into the visit's chat room.
	/// </summary>
	[Activity(Theme = "@style/ThemeWhiteSupport")]
	public class ExpertReviewActivity : BaseFragmentActivity
	{
		protected override async void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.DoctorView);

			// Without a token, sign-in opens and this screen closes. The push is not shown again
			// after signing in.
			if (string.IsNullOrEmpty(ApiHelper.Token))
			{
				StaticData.ShowMessage(this, GetString(Resource.String.NeedLogIn), true);
				StartActivity(typeof(SignInActivity));
				Finish();
				return;
			}

			var visit = await ManagerScheduleDetailed.LoadData(Convert.ToInt64(StaticData.GetPushIdFromExtra(Intent)));
			this.FillInfo(visit, null);

			var rooms = new ManagerListRooms();
			// Rooms are searched only when the list loaded (Accepted) and the visit was found. The
			// match is the first room with the visit's ScheduleId.
			var room = await rooms.LoadRooms() == HttpStatusCode.Accepted && visit != null
				? rooms.ListModelRooms.FirstOrDefault(r => r.ScheduleId == visit.ScheduleId)
				: null;
			// Without a room the doctor's card stays on screen, but no review dialog opens.
			if (room == null)
			{
				StaticData.ShowMessage(this, GetString(Resource.String.dialog_unknown_error), true);
				return;
			}

			// OnBackPressed is handed to the dialog, so its use returns to HomeScreen too.
			var reviewDialog = new ReviewMessageDialog(this, new ManagerMessage(), room.RoomId, null, OnBackPressed);
			reviewDialog.Show(FragmentManager, "dialog_fragment");
		}

		/// <summary>
		/// Opened from a push: back goes to the app's start, not to the app that showed the push.
		/// </summary>
		public override void OnBackPressed()
		{
			var intent = new Intent(this, typeof(HomeScreen));
			// NewTask together with ClearTask empties the task, so HomeScreen becomes its only
			// activity.
			intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
			StartActivity(intent);
			Finish();
		}
	}
}
