/*
 * Supplies list rows of title and information pairs that describe one expert. When given an
 * expert, the constructor creates a details manager and starts LoadData, which runs without being
 * awaited, so rows can appear after construction finishes. An optional delegate can fill the
 * adapter's own item list and set Handled to skip the network load. Otherwise, all of the expert's
 * data is fetched and appended when the status is Accepted. GetView reuses a tagged row or
 * inflates a new one, then turns links in the value text into clickable spans.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Provider;
using Android.Database;
using Android.Util;
using Rennobex.Core.BusinessLayer.Contracts;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.BusinessLayer.Managers;
using Android.Views.InputMethods;
using System.Net;

namespace Rennobex.Droid.Core
{
	public class DoctorInfoAdapter : CommonBaseAdapter<ItemDetail>
	{
		public delegate void OnDoctorInfoLoadDataDelegate (DoctorInfoAdapter sender, OnDoctorInfoLoadDataEventArgs args);

		public class OnDoctorInfoLoadDataEventArgs : EventArgs
		{
			public OnDoctorInfoLoadDataEventArgs (ManagerExpertDetails manager, ModelExpert expert, List<ItemDetail> items)
			{
				Manager = manager;
				Expert = expert;
				Items = items;
				Handled = false;
			}

			public ManagerExpertDetails Manager                  { get; private set; }

			public ModelExpert Expert                            { get; private set; }

			public List<ItemDetail> Items                        { get; private set; }

			public bool Handled                                  { get; set; }
		}

		/// <summary>
		/// Stays null when the constructor got a null expert, and DetailedManagerExpert then
		/// returns null.
		/// </summary>
		ManagerExpertDetails _managerExpertDetails;


		public DoctorInfoAdapter (Activity context, ModelExpert doctor, OnDoctorInfoLoadDataDelegate loadDelegate = null) : base (context)
		{
			// With a null expert, Doctor is not set and no load runs.
			if (doctor != null) {
				_managerExpertDetails = new ManagerExpertDetails ();
				Doctor = doctor;
				LoadData (doctor, loadDelegate);
			}
		}

		public ModelExpert Doctor                   { get; set; }

		public ManagerExpertDetails DetailedManagerExpert               { get => _managerExpertDetails; }

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			View customView = GetCustomView (position, convertView, parent);
			if (customView != null)
				return customView;

			ItemDetail itemDetail = _items [position];

			View view = null;
			DoctorInfoAdapterViewHolder holder = null;


			// A recycled view without a tag cannot supply a holder, so a fresh row is inflated
			// instead.
			if (convertView == null || convertView.Tag == null) {
				view = _context.LayoutInflater.Inflate (Resource.Layout.DoctorInfoRow, null);

				holder = new DoctorInfoAdapterViewHolder (view);
				view.Tag = holder;
			} else {
				view = convertView;
				holder = (DoctorInfoAdapterViewHolder)view.Tag;
			}

			if (holder != null) {
				holder.TitleInfoTextView.Text = itemDetail.Title;
				holder.ValueInfoTextView.Text = itemDetail.Information;
				// MatchOptions.All detects web, email, phone and map patterns in the value text.
				Android.Text.Util.Linkify.AddLinks (holder.ValueInfoTextView, Android.Text.Util.MatchOptions.All);
			}

			return view;
		}

		async void LoadData (ModelExpert expert, OnDoctorInfoLoadDataDelegate loadDelegate)
		{
			if (loadDelegate != null) {
				// Items is the same list the adapter renders, so the delegate fills it in place.
				OnDoctorInfoLoadDataEventArgs args = new OnDoctorInfoLoadDataEventArgs (_managerExpertDetails, expert, _items);
				loadDelegate (this, args);
				if (args.Handled) {
					NotifyDataSetChanged ();
					return;
				}
			}

			Task<HttpStatusCode> task = _managerExpertDetails.LoadData (expert.Id, ManagerExpertDetails.ExpertDataLoadingType.AllData);
			HttpStatusCode code = await task;

			// Only Accepted counts as success; any other status, including OK, leaves the list
			// unchanged.
			if (code == HttpStatusCode.Accepted && _managerExpertDetails.ItemsDetails != null) {
				// Items are appended, so anything the delegate added without setting Handled stays
				// at the front.
				_items.AddRange(_managerExpertDetails.ItemsDetails);
				NotifyDataSetChanged ();
			}

		}
	}
}
