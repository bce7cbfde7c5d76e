/*
 * Builds list rows for picking a time slot from a day's schedules. There are two layouts: a phone
 * list with one row per slot, and a tablet list with one row per clock hour holding several slots.
 * Each constructor first offers the live item list to an optional load delegate. If the delegate
 * does not handle it, schedules are grouped by ClinicId, and a clinic header row is added only
 * when more than one clinic appears. A row whose Clinic is non-null is drawn as a header. Choosing
 * a free slot marks that one holder Checked, clears every other holder, stores SelectedItem,
 * raises OnItemSelected and redraws.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.App;

using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
#endregion NameSpaces

namespace Rennobex.Droid.Core
{
	public class TimeGroupAdapter : CommonBaseAdapter<TimeGroupAdapter.ItemHolder>
	{
		/// <summary>
		/// View type ids returned by GetItemViewType; Android expects them in the range 0 to
		/// ViewTypeCount - 1.
		/// </summary>
		protected const int _viewTypeHeader = 0;
		protected const int _viewTypeItem = 1;

		public TimeGroupAdapter(Activity context, List<ModelSchedule> scheduleList, DateTime date, OnTimeGroupLoadDataDelegate loadDelegate = null) : this(context)
		{
			// When the load delegate reports Handled, the grouping below is skipped and _items
			// keeps whatever the delegate put there.
			if (InvokeLoadDelegate(scheduleList, date, loadDelegate)) return;

			// Example: ClinicIds 5, 5, 7 give rows header(5), slot, slot, header(7), slot; if
			// every schedule has ClinicId 5, only the three slot rows are added.
			var scheduleGroups = scheduleList.GroupBy(g => g.ClinicId);

			foreach (var group in scheduleGroups)
			{
				if (scheduleGroups.Count() > 1)
				{
					var clinic = ManagerClinic.ListModelClinics.FirstOrDefault(c => c.ClinicId == group.Key);
					var headerItem = new ItemHolder(clinic);
					_items.Add(headerItem);
				}

				foreach (var schedule in group.ToList())
				{
					// Slot rows carry a null Clinic, which is what makes GetItemViewType treat
					// them as items rather than headers.
					var item = new ItemHolder(null, schedule);
					_items.Add(item);
				}
			}
		}

		/// <summary>
		/// Leaves _items empty so a subclass constructor can fill it in its own shape.
		/// </summary>
		protected TimeGroupAdapter(Activity context)
			: base(context)
		{
		}

		public delegate void OnHeaderSelectedDelegate(TimeGroupAdapter sender, OnHeaderSelectedEventArgs args);
		public event OnHeaderSelectedDelegate OnHeaderSelected;
		protected void OnHeaderSelectedInvoke(ModelClinics clinic)
		{
			if (OnHeaderSelected != null)
			{
				OnHeaderSelected(this, new OnHeaderSelectedEventArgs(clinic));
			}
		}

		public delegate void OnItemSelectedDelegate(TimeGroupAdapter sender, OnItemSelectedEventArgs args);
		public event OnItemSelectedDelegate OnItemSelected;
		protected void OnItemSelectedInvoke(ModelSchedule schedule)
		{
			if (OnItemSelected != null)
			{
				OnItemSelected(this, new OnItemSelectedEventArgs(schedule));
			}
		}

		/// <summary>
		/// The states of a time slot, as ModelScheduleDetailed.IsBusyCurrently holds them.
		/// </summary>
		public enum ETimezoneStates
		{
			eAvaible = 0,
			eBusy = 1
		}

		/// <summary>
		/// Static, so one value is shared by every adapter instance; the methods here neither read
		/// nor write it.
		/// </summary>
		static public ModelScheduleDetailed SelectedTime { get; set; }

		/// <summary>
		/// Set only when a slot with IsBusy 0 is chosen; clearing the other rows does not reset it.
		/// </summary>
		public ModelSchedule SelectedItem { get; protected set; }

		public delegate void OnTimeGroupLoadDataDelegate(TimeGroupAdapter sender, OnTimeGroupLoadDataEventArgs args);

		/// <summary>
		/// Passes the adapter's own _items list, so the delegate fills the rows directly. Returning
		/// true tells the constructor to stop. If the delegate leaves Handled false, anything it
		/// added stays in place and the default rows are appended after it.
		/// </summary>
		protected bool InvokeLoadDelegate(List<ModelSchedule> scheduleList, DateTime date, OnTimeGroupLoadDataDelegate loadDelegate = null)
		{
			if (loadDelegate != null)
			{
				var args = new OnTimeGroupLoadDataEventArgs(scheduleList, date, _items);
				loadDelegate(this, args);
				if (args.Handled)
				{
					NotifyDataSetChanged();
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// One list row. A header has Clinic set and Schedule null, and a phone slot has Schedule
		/// set. A tablet hour row has Schedule set to its first slot and ScheduleList holding one
		/// nested holder per slot, each with its own Checked flag.
		/// </summary>
		public sealed class ItemHolder
		{
			public ItemHolder(ModelClinics clinic)
			{
				Clinic = clinic;
			}

			public ItemHolder(ModelClinics clinic, ModelSchedule schedule)
				: this(clinic)
			{
				Schedule = schedule;
			}

			public ItemHolder(ModelClinics clinic, List<ModelSchedule> scheduleList)
				: this(clinic)
			{
				// Needs a non-empty list; the tablet constructor passes GroupBy groups, which
				// always have at least one element.
				Schedule = scheduleList[0];
				ScheduleList = new List<ItemHolder>();
				foreach (var item in scheduleList)
				{
					ScheduleList.Add(new ItemHolder(null, item));
				}
			}

			public ModelClinics Clinic { get; private set; }
			public ModelSchedule Schedule { get; private set; }
			public List<ItemHolder> ScheduleList { get; private set; }
			/// <summary>
			/// Drawn as the selected style; the selection methods keep at most one slot holder
			/// true.
			/// </summary>
			public bool Checked { get; set; }
		}

		public class OnHeaderSelectedEventArgs : EventArgs
		{
			public OnHeaderSelectedEventArgs(ModelClinics clinic)
			{
				Clinic = clinic;
			}

			public ModelClinics Clinic { get; private set; }
		}

		public class OnItemSelectedEventArgs : EventArgs
		{
			public OnItemSelectedEventArgs(ModelSchedule schedule)
			{
				Schedule = schedule;
			}

			public ModelSchedule Schedule { get; private set; }
		}

		public class OnTimeGroupLoadDataEventArgs : EventArgs
		{
			public OnTimeGroupLoadDataEventArgs(List<ModelSchedule> scheduleList, DateTime date, List<ItemHolder> items)
			{
				ScheduleList = scheduleList;
				Date = date;
				Items = items;
				Handled = false;
			}

			public List<ModelSchedule> ScheduleList { get; private set; }

			public DateTime Date { get; private set; }

			public List<ItemHolder> Items { get; private set; }

			public bool Handled { get; set; }
		}

		/// <summary>
		/// Two layouts are recycled separately: header rows and slot rows.
		/// </summary>
		public override int ViewTypeCount
		{
			get
			{
				return 2;
			}
		}

		public override int GetItemViewType(int position)
		{
			return _items[position].Clinic != null ? _viewTypeHeader : _viewTypeItem;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// Whenever GetCustomView produces a view, it is returned as is and the default drawing
			// below is skipped.
			View view = GetCustomView(position, convertView, parent);
			if (view != null) return view;

			ItemHolder item = _items[position];
			int viewType = GetItemViewType(position);
			if (viewType == _viewTypeHeader)
			{
				TimeGroupAdapterItemHeaderViewHolder holder = null;
				// A recycled view without a tag has no holder to reuse, so it is inflated again;
				// Android recycles per view type, so the tag's holder type matches the branch.
				if (convertView == null || convertView.Tag == null)
				{
					view = _context.LayoutInflater.Inflate(Resource.Layout.TimeItemLineHeader, null);
					holder = new TimeGroupAdapterItemHeaderViewHolder(view);
					view.Tag = holder;
				}
				else
				{
					view = convertView;
					holder = (TimeGroupAdapterItemHeaderViewHolder)convertView.Tag;
				}

				if (holder != null)
				{
					var clinic = item.Clinic;
					var text = new SpannableString(clinic.ClinicName);
					holder.ItemHeaderText.TextFormatted = text;
				}
			}
			else
			{
				TimeGroupAdapterItemViewHolder holder = null;
				if (convertView == null || convertView.Tag == null)
				{
					view = _context.LayoutInflater.Inflate(Resource.Layout.TimeItemLine, null);
					holder = new TimeGroupAdapterItemViewHolder(view);
					view.Tag = holder;
				}
				else
				{
					view = convertView;
					holder = (TimeGroupAdapterItemViewHolder)view.Tag;
				}

				if (holder != null)
				{
					ModelSchedule schedule = item.Schedule;
					holder.ItemText.Text = schedule.BeginTime.ToShortTimeString();
					// Resets the enabled state and opacity, because a recycled view may still be
					// dimmed from a busy slot it showed before.
					view.Enabled = true;
					view.Alpha = 1f;
					// A slot counts as busy if either flag is 1. It is dimmed to 0.75 opacity, and
					// its check image is shown only for IsBusyCurrent, tinted with the inactive
					// color.
					if (schedule.IsBusy == 1 || schedule.IsBusyCurrent == 1)
					{
						view.Clickable = false;
						view.Enabled = false;
						view.Alpha = 0.75f;
						holder.ItemText.SetTextAppearance(_context, Resource.Style.TimeItemLineInactiveTextStyle);
						holder.ItemCheckImage.Visibility = ViewStates.Gone;
						if (schedule.IsBusyCurrent == 1)
						{
							holder.ItemCheckImage.SetColorFilter(_context.Resources.GetColor(Resource.Color.time_item_line_image_inactive_color));
							holder.ItemCheckImage.Visibility = ViewStates.Visible;
						}
					}
					else if (item.Checked)
					{
						// A free, checked slot gets the selected text style and a visible check
						// image in the normal color.
						holder.ItemText.SetTextAppearance(_context, Resource.Style.TimeItemLineSelectedTextStyle);
						holder.ItemCheckImage.SetColorFilter(_context.Resources.GetColor(Resource.Color.time_item_line_image_color));
						holder.ItemCheckImage.Visibility = ViewStates.Visible;
					}
					else
					{
						holder.ItemText.SetTextAppearance(_context, Resource.Style.TimeItemLineTextStyle);
						holder.ItemCheckImage.Visibility = ViewStates.Gone;
					}
				}
			}

			return view;
		}

		/// <summary>
		/// Tapping a header only raises OnHeaderSelected. A slot is selected only when IsBusy is 0.
		/// The event is raised before the other holders are cleared, and the clearing covers every
		/// other row, headers included. The list is then redrawn.
		/// </summary>
		public virtual void SetSelection(int index)
		{
			ItemHolder item = _items[index];
			int viewType = GetItemViewType(index);
			if (viewType == _viewTypeHeader)
			{
				OnHeaderSelectedInvoke(item.Clinic);
			}
			else
			{
				ModelSchedule schedule = item.Schedule;
				if (schedule.IsBusy == 0)
				{
					SelectedItem = schedule;
					item.Checked = true;
					OnItemSelectedInvoke(item.Schedule);

					foreach (ItemHolder i in _items)
					{
						if (i == item) continue;
						i.Checked = false;
					}

					NotifyDataSetChanged();
				}
			}
		}
	}

	/// <summary>
	/// Groups slots by clinic and then by clock hour, and draws each hour as one row of time cells.
	/// </summary>
	public class TimeGroupTabletAdapter : TimeGroupAdapter
	{
		public TimeGroupTabletAdapter(Activity context, List<ModelSchedule> scheduleList, DateTime date, OnTimeGroupLoadDataDelegate loadDelegate = null) : base(context)
		{
			// Subscribes before any rows are built, so all slot rows are drawn by this handler.
			OnGetView += TimeGroupTabletAdapter_OnGetView;

			if (InvokeLoadDelegate(scheduleList, date, loadDelegate)) return;

			var scheduleGroups = scheduleList.GroupBy(g => g.ClinicId);

			foreach (var group in scheduleGroups)
			{
				if (scheduleGroups.Count() > 1)
				{
					var clinic = ManagerClinic.ListModelClinics.FirstOrDefault(c => c.ClinicId == group.Key);
					var headerItem = new ItemHolder(clinic);
					_items.Add(headerItem);
				}

				// The key is the slot's date plus its hour. For example, 09:15 and 09:45 share the
				// 09:00 row, while 10:00 starts a new one.
				var scheduleGroupsPerHour = group.ToList().GroupBy(g => g.BeginTime.Date.AddHours(g.BeginTime.Hour));

				foreach (var scheduleInHour in scheduleGroupsPerHour)
				{
					var item = new ItemHolder(null, scheduleInHour.ToList());
					_items.Add(item);
				}
			}
		}

		private void TimeGroupTabletAdapter_OnGetView(CommonBaseAdapter<ItemHolder> sender, OnGetViewEventArgs args)
		{
			int viewType = GetItemViewType(args.Position);
			// No ResultView is set for headers, so header drawing is left to the base adapter.
			if (viewType == _viewTypeHeader)
			{ 
			}
			else
			{
				var item = _items[args.Position];

				View view = null;
				TimeGroupAdapterItemTabletViewHolder holder = null;

				if (args.ConvertView == null || args.ConvertView.Tag == null)
				{
					view = _context.LayoutInflater.Inflate(Resource.Layout.TimeItemLineMultiple, null);
					holder = new TimeGroupAdapterItemTabletViewHolder(view);
					view.Tag = holder;
				}
				else
				{
					view = args.ConvertView;
					holder = (TimeGroupAdapterItemTabletViewHolder)view.Tag;
				}

				args.ResultView = view;

				if (holder == null) return;

				// Widest hour row across the whole list, used so that columns line up between
				// rows.
				var maxCount = MaxItemsCountInRow();

				for (int j = 0; j < holder.viewsArray.Length; j++)
				{
					// Containers are walked from the end of viewsArray. Example: with 4 cells, a
					// widest row of 3 and this row holding 2, containers 3 and 2 show, container 1
					// turns Invisible to keep its space, and container 0 turns Gone.
					var parent = (View)holder.viewsArray[holder.viewsArray.Length - j - 1].Parent;

					if (j > item.ScheduleList.Count - 1)
					{
						if (j > maxCount - 1)
						{
							if (parent.Visibility != ViewStates.Gone)
								parent.Visibility = ViewStates.Gone;
						}
						else
						{
							if (parent.Visibility != ViewStates.Invisible)
								parent.Visibility = ViewStates.Invisible;
						}
						continue;
					}
					else
					{
						if (parent.Visibility != ViewStates.Visible)
							parent.Visibility = ViewStates.Visible;
					}

					var holderData = item.ScheduleList[j];
					var schedule = holderData.Schedule;

					// A short row is right-aligned: with 4 cells and 2 slots, j = 0 and 1 map to
					// cells 2 and 3. These are the containers that were just made visible.
					int indexView = item.ScheduleList.Count < holder.viewsArray.Length ? holder.viewsArray.Length - item.ScheduleList.Count + j : j;
					var timeView = holder.viewsArray[indexView];
					timeView.Visibility = ViewStates.Visible;
					timeView.Text = schedule.BeginTime.ToShortTimeString();
					// Both the text cell and its FrameLayout container route a tap to SelectItem
					// with this row and slot, which the lambda captures.
					holder.RegisterSoleClickEvent(timeView, (senderClick, e) =>
					{
						SelectItem(item, schedule);
					});
					holder.RegisterSoleClickEvent(timeView.Parent as FrameLayout, (senderClick, e) =>
					{
						SelectItem(item, schedule);
					});

					// The normal background is restored first, because a recycled cell may still
					// show the selected one.
					timeView.SetBackgroundResource(Resource.Drawable.schedule_grid_normal_rounded_corners);
					// A busy cell is disabled; if IsBusyCurrent is 1, the active style replaces
					// the inactive style that was just applied.
					if (schedule.IsBusy == 1 || schedule.IsBusyCurrent == 1)
					{
						timeView.Clickable = false;
						timeView.Enabled = false;
						timeView.SetTextAppearance(_context, Resource.Style.TimeItemLineMultipleInactive);
						if (schedule.IsBusyCurrent == 1)
						{
							timeView.SetTextAppearance(_context, Resource.Style.TimeItemLineMultipleActive);
						}
					}
					else if (holderData.Checked)
					{
						timeView.SetBackgroundResource(Resource.Drawable.schedule_grid_selected_rounded_corners);
						timeView.SetTextAppearance(_context, Resource.Style.TimeItemLineMultipleSelected);
					}
					else
					{
						timeView.SetTextAppearance(_context, Resource.Style.TimeItemLineMultipleNormal);
					}
				}
			}
		}

		/// <summary>
		/// Only header rows are enabled for the list's own item click; slots receive taps through
		/// the per-cell handlers set in the OnGetView handler.
		/// </summary>
		public override bool IsEnabled(int position)
		{
			int viewType = GetItemViewType(position);
			return viewType == _viewTypeHeader;
		}

		/// <summary>
		/// Handles headers only; selecting a slot happens in SelectItem.
		/// </summary>
		public override void SetSelection(int index)
		{
			ItemHolder item = _items[index];
			int viewType = GetItemViewType(index);
			if (viewType == _viewTypeHeader)
			{
				OnHeaderSelectedInvoke(item.Clinic);
			}
		}

		/// <summary>
		/// Returns the largest ScheduleList count among non-header rows, or 0 when there are none.
		/// </summary>
		private int MaxItemsCountInRow()
		{
			int max = 0;

			foreach (var holder in _items)
			{
				if (holder.Clinic != null) continue;

				if (max < holder.ScheduleList.Count)
				{
					max = holder.ScheduleList.Count;
				}
			}

			return max;
		}

		/// <summary>
		/// Ignores headers, slots not found in the given row, and slots with IsBusy other than 0.
		/// Otherwise it checks the matching nested holder, raises OnItemSelected, and unchecks
		/// every other slot in this row and in all other rows before redrawing.
		/// </summary>
		private void SelectItem(ItemHolder holder, ModelSchedule schedule)
		{
			if (holder.Clinic != null) return;
			if (holder.ScheduleList.Find(x => x.Schedule == schedule) == null) return;

			if (schedule.IsBusy == 0)
			{
				SelectedItem = schedule;
				var item = holder.ScheduleList.Find(x => x.Schedule == schedule);
				item.Checked = true;
				OnItemSelectedInvoke(item.Schedule);

				foreach (var i in holder.ScheduleList)
				{
					if (i.Schedule == schedule) continue;
					i.Checked = false;
				}

				foreach (var hold in _items)
				{
					if (hold == holder) continue;
					if (hold.Clinic != null) continue;
					foreach (var i in hold.ScheduleList)
					{
						i.Checked = false;
					}
				}

				NotifyDataSetChanged();
			}
		}
	}
}
