using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using Rennobex.Core.LocalizationConst;

namespace Rennobex.Droid.Core
{
	/// <summary>
	/// A month calendar (layout rennobex_calendar_control): the month with previous/next buttons, the days of week from Monday, and a grid of the days.
	/// Pressing a day selects it and raises OnDayPress.
	/// </summary>
	public class RennobexCalendarView : LinearLayout
	{
		private readonly TextView _dateDisplay;
		private readonly GridView _grid;
		private DateTime _month;
		private List<DateTime?> _days = new List<DateTime?>();

		public RennobexCalendarView(Context context) : base(context)
		{
			LayoutInflater.From(context).Inflate(Resource.Layout.rennobex_calendar_control, this);

			var dayIds = new[] { Resource.Id.rennobex_calendar_monday, Resource.Id.rennobex_calendar_tuesday, Resource.Id.rennobex_calendar_wednesday,
				Resource.Id.rennobex_calendar_thursday, Resource.Id.rennobex_calendar_friday, Resource.Id.rennobex_calendar_saturday, Resource.Id.rennobex_calendar_sunday };
			for (int i = 0; i < dayIds.Length; i++)
			{
				// Header i=0 is Monday, since (0+1)%7 = 1. Header i=6 is Sunday, since 7%7 = 0.
				FindViewById<TextView>(dayIds[i]).Text = LocalizationHelper.DictDaysOfWeek[(DayOfWeek)((i + 1) % 7)];
			}

			_dateDisplay = FindViewById<TextView>(Resource.Id.rennobex_calendar_date_display);
			_grid = FindViewById<GridView>(Resource.Id.rennobex_calendar_grid);
			FindViewById(Resource.Id.rennobex_calendar_prev_button).Click += (sender, e) => ShowMonth(_month.AddMonths(-1));
			FindViewById(Resource.Id.rennobex_calendar_next_button).Click += (sender, e) => ShowMonth(_month.AddMonths(1));
			_grid.ItemClick += (sender, e) =>
			{
				// Leading blank cells hold null, so presses on them, or on a disabled calendar,
				// are ignored.
				var day = _days[e.Position];
				if (Enabled && day.HasValue)
				{
					CurrentDate = day.Value;
					// Redraws the same month so the selection moves to the pressed day.
					ShowMonth(_month);
					if (OnDayPress != null)
					{
						OnDayPress(day.Value);
					}
				}
			};

			// The grid stays empty until UpdateCalendar is called.
			CurrentDate = DateTime.Today;
		}

		/// <summary>
		/// Raised with the day the user pressed.
		/// </summary>
		public event Action<DateTime> OnDayPress;

		/// <summary>
		/// The selected day.
		/// </summary>
		public DateTime CurrentDate { get; set; }

		/// <summary>
		/// Shows the month of CurrentDate with that day selected.
		/// </summary>
		public void UpdateCalendar()
		{
			// ShowMonth expects the first day of the month, because each day cell is
			// month.AddDays(d).
			ShowMonth(new DateTime(CurrentDate.Year, CurrentDate.Month, 1));
		}

		private void ShowMonth(DateTime month)
		{
			_month = month;
			// Uses the current culture's month names.
			_dateDisplay.Text = month.ToString("MMMM yyyy");

			// Blank cells before day 1 in a Monday-first week: Sunday (0) gives 6, Monday gives 0,
			// and a month starting on Wednesday (3) gives 2.
			var blanks = ((int)month.DayOfWeek + 6) % 7;
			_days = Enumerable.Repeat<DateTime?>(null, blanks)
				.Concat(Enumerable.Range(0, DateTime.DaysInMonth(month.Year, month.Month)).Select(d => (DateTime?)month.AddDays(d)))
				.ToList();
			_grid.Adapter = new ArrayAdapter<string>(Context, Resource.Layout.rennobex_calendar_control_day,
				_days.Select(d => d.HasValue ? d.Value.Day.ToString() : string.Empty).ToList());
			// The match works because every day cell is at midnight. A CurrentDate outside the
			// shown month gives -1.
			_grid.SetSelection(_days.IndexOf(CurrentDate.Date));
		}
	}
}
