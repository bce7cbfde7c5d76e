/*
 * Drives a day picker of 90 consecutive dates starting at the given day, tracking the selected
 * date and the dates that are fully booked for one expert. The constructor builds the dates, picks
 * the first allowed one, raises OnSelectedDateChanged and starts LoadDaysInfo. LoadDaysInfo either
 * lets a caller-supplied delegate provide the data or asks ManagerScheduleCalendar for the whole
 * range. Booked dates end up in _noWorkDays, which GetView greys out and SetSelection refuses, so
 * both depend on that load having finished.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.LocalizationConst;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rennobex.Droid.Core
{
	public class CalendarAdapter : CommonBaseAdapter<DateTime>
	{
		/// <summary>
		/// Passed to the optional load delegate so it can supply schedule data itself. Setting
		/// Handled to true skips the server request and only refreshes the views.
		/// </summary>
		public class OnCalendarLoadDataEventArgs : EventArgs
		{
			public OnCalendarLoadDataEventArgs(ManagerScheduleCalendar manager, List<DateTime> items, List<ModelScheduleCalendar> noWorkDays)
			{
				this.Manager = manager;
				this.Items = items;
				this.NoWorkDays = noWorkDays;
				this.Handled = false;
			}

			public ManagerScheduleCalendar Manager { get; private set; }
			public List<DateTime> Items { get; private set; }
			public List<ModelScheduleCalendar> NoWorkDays { get; private set; }
			public bool Handled { get; set; }
		}

		ManagerScheduleCalendar _manager = new ManagerScheduleCalendar();
		/// <summary>
		/// Null until a schedule load succeeds; then holds the schedule entries whose FreeCount is
		/// 0.
		/// </summary>
		private List<ModelScheduleCalendar> _noWorkDays;
		ModelExpert _doctor;
		Color _primaryColor;
		int selectedIndex = 0;

		public int SelectedIndex
		{
			get
			{
				return this.selectedIndex;
			}
		}

		public DateTime SelectedDate
		{
			get;
			private set;
		}

		public event EventHandler OnSelectedDateChanged;

		public delegate void OnCalendarLoadDataDelegate(CalendarAdapter sender, OnCalendarLoadDataEventArgs args);

		public CalendarAdapter(Activity context, DateTime today, DateTime minDate, ModelExpert expert, Color primaryColor, OnCalendarLoadDataDelegate loadDelegate = null) : base(context)
		{
			this._doctor = expert;
			this._primaryColor = primaryColor;

			this._items.Add(today);
			var date = today;
			// Today plus 89 following days gives 90 entries, with index 0 being today.
			for (int i = 1; i < 90; i++)
			{
				date = date.AddDays(1);

				this._items.Add(date);
			}


			// handling con min delta date
			if (today < minDate)
			{
				this.SelectedDate = minDate;
				// Days counts whole days only, so today at 00:00 and a minDate three days later at
				// 00:00 give index 3.
				this.selectedIndex = (minDate - today).Days;
			}
			else
			{
				this.SelectedDate = today;
			}

			this.OnSelectedDateChangedInvoke();

			this.LoadDaysInfo(loadDelegate);
		}

		private async void LoadDaysInfo(OnCalendarLoadDataDelegate loadDelegate)
		{
			if (loadDelegate != null)
			{
				var eventArgs = new OnCalendarLoadDataEventArgs(this._manager, this._items, this._noWorkDays);
				loadDelegate(this, eventArgs);
				if (eventArgs.Handled)
				{
					NotifyDataSetChanged();
					return;
				}
			}

			// Requests the schedule from the first to the last listed date for this expert. Only
			// an Accepted status fills _noWorkDays and refreshes. Any other status leaves the
			// calendar without inactive days.
			var lastDaysTasks = this._manager.LoadData(this._items[0], this._items[this._items.Count - 1], this._doctor.ExpertId);
			var lastDaysStatusCode = await lastDaysTasks;

			if (lastDaysStatusCode == System.Net.HttpStatusCode.Accepted)
			{
				this._noWorkDays = this._manager.ListModelScheduleCalendar.Where(m => m.FreeCount == 0).ToList();
				this.NotifyDataSetChanged();
			}
		}

		/// <summary>
		/// Устанавливает выбранный день календаря.
		/// </summary>
		/// <param name="index">Индекс дня.</param>
		/// <returns>true, если день выбран; false для дня без свободных записей.</returns>
		public bool SetSelection(int index)
		{
			// The index must be within the 90 listed dates, or the list indexer throws. Booked
			// days are matched by DateTime equality, so their Day values must have the same time
			// of day as the listed dates.
			var newDate = this._items[index];
			Boolean dayOff = false;

			if (this._noWorkDays != null && this._noWorkDays.Any())
			{
				var workDay = this._noWorkDays.FirstOrDefault(m => m.Day == newDate);
				if (workDay != null)
				{
					dayOff = true;
				}
			}

			if (dayOff == false)
			{
				this.selectedIndex = index;
				this.SelectedDate = newDate;
				this.NotifyDataSetChanged();
				this.OnSelectedDateChangedInvoke();

				return true;
			}

			return false;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// A handler of OnGetView may provide the whole row, in which case none of the styling
			// below runs.
			var viewResult = this.GetCustomView(position, convertView, parent);
			if (viewResult != null)
				return viewResult;

			var date = this._items[position];

			CalendarAdapterViewHolder holder = null;
			// A recycled view is reused only when its Tag carries a holder. Otherwise the item
			// layout is inflated and a new holder is attached.
			if (convertView == null || convertView.Tag == null)
			{
				viewResult = this._context.LayoutInflater.Inflate(Resource.Layout.DoctorCalendarItem, null);
				holder = new CalendarAdapterViewHolder(viewResult);
				viewResult.Tag = holder;
			}
			else
			{
				viewResult = convertView;
				holder = (CalendarAdapterViewHolder)viewResult.Tag;
			}

			if (holder != null)
			{
				holder.DayOfMonthTextView.Text = date.Day.ToString();
				holder.DayOfWeekTextView.Text = LocalizationHelper.DictDaysOfWeek[date.DayOfWeek];

				if (position == this.selectedIndex)
				{
					viewResult.SetBackgroundColor(this._primaryColor);
				}
				else
				{
					viewResult.SetBackgroundColor(Color.Transparent);
				}


				// The selected style takes precedence over the weekend and weekday styles.
				// Weekends get a distinct day-of-month style only when not selected.
				if (position == this.selectedIndex)
				{
					holder.DayOfMonthTextView.SetTextAppearance(this._context, Resource.Style.DoctorCalendarItemDayOfMonthSelectedTextStyle);
					holder.DayOfWeekTextView.SetTextAppearance(this._context, Resource.Style.DoctorCalendarItemDayOfWeekSelectedTextStyle);
				}
				else
				{
					if (date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday)
					{
						holder.DayOfMonthTextView.SetTextAppearance(this._context, Resource.Style.DoctorCalendarItemDayOfMonthDayOffTextStyle);
						holder.DayOfWeekTextView.SetTextAppearance(this._context, Resource.Style.DoctorCalendarItemDayOfWeekTextStyle);
					}
					else
					{
						holder.DayOfMonthTextView.SetTextAppearance(this._context, Resource.Style.DoctorCalendarItemDayOfMonthTextStyle);
						holder.DayOfWeekTextView.SetTextAppearance(this._context, Resource.Style.DoctorCalendarItemDayOfWeekTextStyle);
					}
				}

				// This runs last, so a fully booked day's number gets the inactive style even when
				// that day is the selected one. Saturday and Sunday use a separate variant.
				if (this._noWorkDays != null && this._noWorkDays.Any())
				{
					var currentDayFromNoWorkDays = this._noWorkDays.FirstOrDefault(m => m.Day == date);
					if (currentDayFromNoWorkDays != null)
					{
						if (currentDayFromNoWorkDays.Day.DayOfWeek == DayOfWeek.Saturday || currentDayFromNoWorkDays.Day.DayOfWeek == DayOfWeek.Sunday)
						{
							holder.DayOfMonthTextView.SetTextAppearance(this._context, Resource.Style.DoctorCalendarItemDayOfMonthDayOffInactiveTextStyle);
						}
						else
						{
							holder.DayOfMonthTextView.SetTextAppearance(this._context, Resource.Style.DoctorCalendarItemDayOfMonthInactiveTextStyle);
						}
					}
				}
			}

			return viewResult;
		}

		void OnSelectedDateChangedInvoke()
		{
			if (this.OnSelectedDateChanged != null)
			{
				this.OnSelectedDateChanged(this, new EventArgs());
			}
		}
	}
}
