using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Rennobex.Core.BusinessLayer.Models;
using Android.Graphics.Drawables;
using UrlImageViewHelper;
using Android.Views.InputMethods;

namespace Rennobex.Droid.Core
{
	/// <summary>
	/// Shows either past or upcoming visits; which one is fixed at construction.
	/// </summary>
	public class MyScheduleAdapter : CommonBaseAdapter<ModelScheduleClient>
	{
		/// <summary>
		/// On the my schedule load data delegate.
		/// </summary>
		public delegate void OnMyScheduleLoadDataDelegate(MyScheduleAdapter sender, OnMyScheduleLoadDataEventArgs args);

		/// <summary>
		/// Before adding item on Items property.
		/// </summary>
		public class OnMyScheduleLoadDataEventArgs : EventArgs
		{
			public OnMyScheduleLoadDataEventArgs(List<ModelScheduleClient> visits, List<ModelScheduleClient> items)
			{
				Visits = visits;
				Items = items;

				Handled = false;
			}

			/// <summary>
			/// Gets the visits.
			/// </summary>
			/// <value>The visits.</value>
			public List<ModelScheduleClient> Visits { get; private set; }

			/// <summary>
			/// Gets the items.
			/// </summary>
			/// <value>The items.</value>
			public List<ModelScheduleClient> Items { get; private set; }

			/// <summary>
			/// Gets or sets a value indicating whether this instance is handled.
			/// <see cref="Rennobex.Droid.Core.CliniclistAdapter.OnClinicListLoadDataEventArgs.Handled"/> 
			/// must be true if the event was handled - no need to call Notify.
			/// </summary>
			/// <value><c>true</c> if handled; otherwise, <c>false</c>.</value>
			public bool Handled { get; set; }
		}

		private bool _isOldVisits = false;

		public MyScheduleAdapter(Activity context, List<ModelScheduleClient> visits, bool isOldVisits, OnMyScheduleLoadDataDelegate loadDelegate = null) : base(context)
		{
		    _isOldVisits = isOldVisits;

			// The delegate gets the raw visits and the live _items list. Handled means it filled
			// _items itself, so the default filtering is skipped.
			if (loadDelegate != null)
			{
				OnMyScheduleLoadDataEventArgs args = new OnMyScheduleLoadDataEventArgs(visits, _items);
				loadDelegate(this, args);
				if(args.Handled)
				{
					NotifyDataSetChanged();
				    return;
				}
			}    
            
            PopulateDataDefault(visits);
		}
        
        /// <summary>
        /// Never returns null. Past visits begin before today's midnight; upcoming ones begin after
        /// it and have StateId other than 5. A visit at exactly 00:00 today is in neither list.
        /// </summary>
        public static List<ModelScheduleClient> FilterData(List<ModelScheduleClient> visits, bool isOldVisits)
        {
            if (visits == null || !visits.Any())
            {
                return new List<ModelScheduleClient>();
            }

            DateTime todayDate = DateTime.Today;

            List<ModelScheduleClient> items = isOldVisits
                                            ? visits.Where(v => v.BeginTime < todayDate).ToList()
                                            : visits.Where(v => v.BeginTime > todayDate && v.StateId != 5).ToList();
            // The upcoming list is reversed from the input order.
            if (!isOldVisits)
                items.Reverse();

            return items;
        }

		public void PopulateDataDefault(List<ModelScheduleClient> visits)
		{
		    // Replaces _items with a new list, so a list handed earlier to a load delegate is no
		    // longer the adapter's.
		    _items = FilterData(visits, _isOldVisits);            
            			
			NotifyDataSetChanged();
		}

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			View customView = GetCustomView(position, convertView, parent);
			if (customView != null)
				return customView;
				
			// Get item associated with this view.
			ModelScheduleClient item = _items[position];
			MyScheduleAdapterViewHolder holder = null;

			// Check whether there's a convertView to use, otherwise we create a new one.
			if (convertView == null || convertView.Tag == null) 
			{
				// Create a view using our item_layout.
				customView = _context.LayoutInflater.Inflate(Resource.Layout.MyScheduleItem, null);

				// Create a ViewHolder and store references to its child views
				holder = new MyScheduleAdapterViewHolder(customView);
				customView.Tag = holder;
			}
			else
			{
				customView = convertView;
				holder = (MyScheduleAdapterViewHolder)customView.Tag;
			}

			if (holder != null)
			{
				holder.PopulateViewHolder(item);
			}

			return customView;
		}
	}
}
