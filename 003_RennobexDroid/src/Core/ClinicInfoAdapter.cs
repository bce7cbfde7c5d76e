/*
 * Fills a list with title and value rows for one clinic. The constructor starts an asynchronous
 * load that fills the shared _items list. An optional caller delegate can fill that list first; if
 * it marks the load handled, the manager's own request is skipped. Otherwise the manager fetches
 * details by clinic id. GetView reuses row views through a holder kept in each view's Tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Text;
using Android.Text.Util;

using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;

namespace Rennobex.Droid.Core
{
    public class ClinicInfoAdapter: CommonBaseAdapter<ItemDetail>
    {
        /// <summary>
        /// When clinic is null, no manager is created and nothing loads, so the list stays empty
        /// and DetailedManagerExpert returns null.
        /// </summary>
        public ClinicInfoAdapter(Activity context, ModelClinics clinic, OnClinicInfoLoadDataDelegate loadDelegate = null) : base(context)
        {
            if (clinic != null)
            {
                _managerClinicDetails = new ManagerClinicDetails();
                this.Clinic = clinic;
                LoadData(clinic, loadDelegate);
            }
        }

        /// <summary>
        /// The constructor cannot await this async void method, so rows appear later, when
        /// NotifyDataSetChanged runs after loading finishes.
        /// </summary>
        private async void LoadData(ModelClinics clinic, OnClinicInfoLoadDataDelegate loadDelegate)
        {
            if (loadDelegate != null)
            {
                // The args hold the adapter's own _items list, so rows the delegate adds there
                // appear directly in the adapter.
                OnClinicInfoLoadDataEventArgs args = new OnClinicInfoLoadDataEventArgs(this._managerClinicDetails, clinic, _items);
                loadDelegate(this, args);

                // Handled set to true skips the manager request entirely; left false, the manager
                // still loads, even if the delegate already added items.
                if (args.Handled)
                {
                    this.NotifyDataSetChanged();
                    return;
                }
            }

            // Load data manually.
            var response = await this._managerClinicDetails.LoadData(clinic.ClinicId);

            // Add result to the list.
            if (response == System.Net.HttpStatusCode.Accepted && this._managerClinicDetails.ItemsDetails != null)
            {
                // Rows are appended only when the status is Accepted and details exist; any other
                // status leaves the list unchanged and does not refresh it.
                this._items.AddRange(this._managerClinicDetails.ItemsDetails);
                this.NotifyDataSetChanged();
            }
        }

        #region delegates

        public delegate void OnClinicInfoLoadDataDelegate(ClinicInfoAdapter sender, OnClinicInfoLoadDataEventArgs args);

        #endregion

        #region public events

        public class OnClinicInfoLoadDataEventArgs: EventArgs
        {
            public OnClinicInfoLoadDataEventArgs(ManagerClinicDetails manager, ModelClinics clinic, List<ItemDetail> items)
            {
                this.Manager = manager;
                this.Expert = clinic;
                this.Items = items;

                // Handled starts false, so a delegate must set it to claim the load.
                Handled = false;
            }

            #region general properties

            public ManagerClinicDetails Manager { get; private set; }
            public ModelClinics Expert { get; private set; }
            /// <summary>
            /// Items is the adapter's live list, not a copy.
            /// </summary>
            public List<ItemDetail> Items { get; private set; }

            public bool Handled { get; set; }

            #endregion
        }



        #endregion

        #region properties
        
        private ManagerClinicDetails _managerClinicDetails;
        
        public ModelClinics Clinic { get; set; }
        /// <summary>
        /// Returns the manager created by the constructor, or null if the clinic was null.
        /// </summary>
        public ManagerClinicDetails DetailedManagerExpert { get { return this._managerClinicDetails; } }

        #endregion

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Any non-null view from GetCustomView is returned as is, bypassing the standard row.
            View output = this.GetCustomView(position, convertView, parent);
            if (output != null)
                return output;

            ItemDetail item = _items[position];

            ClinicInfoAdapterViewHolder holder = null;
            // A recycled view without a Tag is treated as new: a DoctorInfoRow is inflated and its
            // holder stored in Tag, so later reuse skips the lookup.
            if (convertView == null || convertView.Tag == null)
            {
                output = _context.LayoutInflater.Inflate(Resource.Layout.DoctorInfoRow, null);

                holder = new ClinicInfoAdapterViewHolder(output);
                output.Tag = holder;
            }
            else
            {
                output = convertView;
                holder = (ClinicInfoAdapterViewHolder)output.Tag;
            }

            // Populate data.
            if (holder != null)
            {
                holder.TitleInfoTextView.Text = item.Title;
                // The value text is then scanned by Linkify for web addresses, emails, phone
                // numbers and map addresses.
                holder.ValueInfoTextView.Text = item.Information;

                // Add links if any.
                Linkify.AddLinks(holder.ValueInfoTextView, MatchOptions.All);
            }

            return output;
        }
    }
}
