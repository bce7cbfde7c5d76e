using Android.Views;
using Android.Widget;

namespace Rennobex.Droid.Core
{
	/// <summary>
	/// Calendar adapter ViewHolder: the day of month and the day of week of one day.
	/// </summary>
	public class CalendarAdapterViewHolder : Java.Lang.Object
	{
		/// <summary>
		/// Looks up both text views once per row, so the adapter can reuse this holder instead of
		/// searching the row on every bind.
		/// </summary>
		public CalendarAdapterViewHolder(View view)
		{
			this.DayOfMonthTextView = view.FindViewById<TextView>(Resource.Id.textViewDayOfMonth);
			this.DayOfWeekTextView = view.FindViewById<TextView>(Resource.Id.textViewDayOfWeek);
		}

		public TextView DayOfMonthTextView { get; private set; }

		public TextView DayOfWeekTextView { get; private set; }
	}
}
