using System.Collections.Generic;
using Android.App;
using Android.Views;
using Rennobex.Core.BusinessLayer.Models;
using System;
using Android.Graphics.Drawables;

namespace Rennobex.Droid.Core
{
    /// <summary>
    /// Adapter over family members that shows one extra "add" row. The add row is always the last
    /// position, marked by a FamilyAddItem appended in the constructor.
    /// </summary>
    public class FamilyListAdapter : CommonBaseAdapter<FamilyItem>
    {
        /// <summary>
        /// On the family list load data delegate.
        /// </summary>
        public delegate void OnFamilyListLoadDataDelegate(FamilyListAdapter sender, OnFamilyListLoadDataEventArgs args);

        /// <summary>
        /// Before adding item on Items property.
        /// </summary>
        public class OnFamilyListLoadDataEventArgs : EventArgs
        {
            public OnFamilyListLoadDataEventArgs(List<FamilyItem> familyItems, List<FamilyItem> items)
            {
                FamilyItems = familyItems;
                Items = items;

                Handled = false;
            }

            /// <summary>
            /// Gets the family items.
            /// </summary>
            /// <value>The family items.</value>
            public List<FamilyItem> FamilyItems { get; private set; }

            /// <summary>
            /// Gets the items.
            /// </summary>
            /// <value>The items.</value>
            public List<FamilyItem> Items { get; private set; }

            /// <summary>
            /// Gets or sets a value indicating whether this instance is handled.
            /// <see cref="Rennobex.Droid.Core.CliniclistAdapter.OnClinicListLoadDataEventArgs.Handled"/> 
            /// must be true if the event was handled - no need to call Notify.
            /// </summary>
            /// <value><c>true</c> if handled; otherwise, <c>false</c>.</value>
            public bool Handled { get; set; }
        }

        /// <summary>
        /// An add item for the family list.
        /// </summary>
        public sealed class FamilyAddItem : FamilyItem
        {
        }

        Drawable _addItemDrawable;
        const int _viewTypeAdd = 0;
        const int _viewTypeItem = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="Rennobex.Droid.Core.FamilyListAdapter"/> class.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="items">Items.</param>
        /// <param name="addItemDrawable">Add item drawable.</param>
        /// <param name="loadDelegate">Load delegate.</param>
        public FamilyListAdapter(Activity context, List<FamilyItem> items, Drawable addItemDrawable, OnFamilyListLoadDataDelegate loadDelegate = null) : base(context)
        {
            _addItemDrawable = addItemDrawable;

            if (loadDelegate != null)
            {
                // The delegate receives the incoming list and the adapter's current item list
                // before either is changed. It can fill the items itself and set Handled.
                OnFamilyListLoadDataEventArgs args = new OnFamilyListLoadDataEventArgs(items, _items);
                loadDelegate(this, args);
                // When Handled, the incoming list is not adopted and no add item is appended. The
                // last entry the delegate leaves is still drawn as the add row, because
                // GetItemViewType decides by position alone.
                if (args.Handled)
                {
                    NotifyDataSetChanged();
                    return;
                }
            }

            // The caller's list is kept by reference, not copied. The Add below therefore also
            // gives the caller's list the add item.
            _items = items;
            FamilyAddItem addItem = new FamilyAddItem();
            // This must stay the final element: GetItemViewType treats only position Count - 1 as
            // the add row.
            _items.Add(addItem);
        }

        /// <summary>
        /// Gets number of view types needed to inflate custom conversion	views - normal list item, add list item.
        /// </summary>
        /// <value>The view type count.</value>
        public override int ViewTypeCount
        {
            get
            {
                // Must cover both type constants, 0 and 1. Android requires every GetItemViewType
                // result to lie in [0, ViewTypeCount).
                return 2;
            }
        }

        /// <summary>
        /// Gets type of view of the item at position.
        /// </summary>
        /// <returns>The item view type.</returns>
        /// <param name="position">Position.</param>
        public override int GetItemViewType(int position)
        {
            // Example: three members plus the add item gives Count 4, so position 3 is the add row
            // and positions 0 to 2 are normal items.
            return (position == (_items.Count - 1)) ? _viewTypeAdd : _viewTypeItem;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The base class gets the first chance to supply a view; a non-null result is returned
            // without populating it here.
            View customView = GetCustomView(position, convertView, parent);
            if (customView != null)
                return customView;

            FamilyListItemViewHolder holder = null;
            FamilyItem familyItem = _items[position];
            int viewType = GetItemViewType(position);

            if (convertView != null)
            {
                // Android only recycles a view of the same item type into a position, so the
                // layout and holder already match viewType.
                customView = convertView;
                holder = (FamilyListItemViewHolder)customView.Tag;
            }
            else
            {
                if (viewType == _viewTypeAdd)
                {
                    // Inflating with no parent means the root's layout_* attributes are not
                    // applied.
                    customView = _context.LayoutInflater.Inflate(Resource.Layout.FamilyListAddItem, null);
                }
                else
                {
                    customView = _context.LayoutInflater.Inflate(Resource.Layout.FamilyListItem, null);
                }

                holder = new FamilyListItemViewHolder(customView);
                customView.Tag = holder;
            }



            // A recycled view whose Tag is null gives a null holder and is returned unpopulated.
            if (holder != null)
            {
                if (viewType == _viewTypeAdd)
                {
                    holder.NameText.Text = _context.GetString(Resource.String.add_family_member);
                    // The holder's image may be missing from the inflated layout, and no drawable
                    // may have been passed in; in either case the image is left as inflated.
                    if (holder.AddImageView != null && _addItemDrawable != null)
                    {
                        holder.AddImageView.SetImageDrawable(_addItemDrawable);
                    }
                }
                else
                {
                    holder.NameText.Text = familyItem.NameFull;
                }
            }

            return customView;
        }
    }
}
