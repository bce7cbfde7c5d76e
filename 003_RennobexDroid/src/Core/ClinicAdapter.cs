/*
 * Lists clinics for one location. An optional delegate may supply the items first; otherwise they
 * are copied from the clinic list that ManagerClinic holds. Each row is built by
 * ClinicAdapterViewHolder, which fills itself from its clinic.
 */
using Android.App;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rennobex.Droid.Core
{
	public class ClinicAdapter : CommonBaseAdapter<ModelClinics>
	{
		public class OnClinicLoadDataEventArgs : EventArgs
		{
			public OnClinicLoadDataEventArgs(List<ModelClinics> items)
			{
				this.Items = items;
				this.Handled = false;
			}

			public List<ModelClinics> Items { get; private set; }
			public bool Handled { get; set; }
		}

		public delegate void OnClinicLoadDataDelegate(ClinicAdapter sender, OnClinicLoadDataEventArgs args);

		public ClinicAdapter(Activity context, int idLocation, OnClinicLoadDataDelegate loadDelegate = null) : base(context)
		{
			if (loadDelegate != null)
			{
				var eventArgs = new OnClinicLoadDataEventArgs(this._items);
				loadDelegate(this, eventArgs);
				// When the delegate sets Handled, the adapter keeps whatever it put into the
				// shared item list and skips the filtering below.
				if (eventArgs.Handled)
				{
					NotifyDataSetChanged();
					return;
				}
			}


			// If no clinics are loaded yet, the adapter stays empty. In all-country mode
			// idLocation is ignored and every clinic is listed.
			if (ManagerClinic.ListModelClinics != null)
			{
				if (!ManagerLocationCity.IsAllCountry)
				{
					this._items.AddRange(ManagerClinic.ListModelClinics.Where(c => c.LocationId == idLocation));
				}
				else
				{
					this._items.AddRange(ManagerClinic.ListModelClinics);
				}
			}			
		}

		public override Android.Views.View GetView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
		{
			var viewResult = this.GetCustomView(position, convertView, parent);
			if (viewResult != null)
				return viewResult;

			var clinic = this._items[position];

			ClinicAdapterViewHolder holder = null;
			if (convertView == null || convertView.Tag == null)
			{
				viewResult = this._context.LayoutInflater.Inflate(Resource.Layout.ClinicItem, null);
				holder = new ClinicAdapterViewHolder(this._context, viewResult);
				viewResult.Tag = holder;
			}
			else
			{
				viewResult = convertView;
				holder = (ClinicAdapterViewHolder)viewResult.Tag;
			}

			if (holder != null)
			{
				// No manager is passed, so the holder loads any missing clinic details itself.
				holder.PopulateViewHolder(clinic, null);
			}

			return viewResult;
		}
	}
}
