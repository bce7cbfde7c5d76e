using System.Collections.Generic;
using Rennobex.Core.BusinessLayer.Models;
using System;
using Android.Graphics.Drawables;
using Android.Net;
using Android.Content;
using UrlImageViewHelper;
using Android.Views.InputMethods;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Android.Content.Res;
using Rennobex.Core.BusinessLayer.Managers;

namespace Rennobex.Droid.Core
{
	/// <summary>
	/// Time group adapter item (for using on tablets) view holder.
	/// </summary>
    public class TimeGroupAdapterItemTabletViewHolder : Java.Lang.Object
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="Rennobex.Droid.Core.TimeGroupAdapterItemTabletViewHolder"/> class.
		/// </summary>
		/// <param name="view">View.</param>
        public TimeGroupAdapterItemTabletViewHolder(View view)
        {
            // The tablet row holds six line slots, each a container with its text view, numbered 1
            // to 6 to match the layout ids.
            ItemContainer1 = view.FindViewById<FrameLayout>(Resource.Id.frameViewTimeItemLine1);
            ItemText1 = view.FindViewById<TextView>(Resource.Id.textViewTimeItemLine1);

            ItemContainer2 = view.FindViewById<FrameLayout>(Resource.Id.frameViewTimeItemLine2);
            ItemText2 = view.FindViewById<TextView>(Resource.Id.textViewTimeItemLine2);

            ItemContainer3 = view.FindViewById<FrameLayout>(Resource.Id.frameViewTimeItemLine3);
            ItemText3 = view.FindViewById<TextView>(Resource.Id.textViewTimeItemLine3);

            ItemContainer4 = view.FindViewById<FrameLayout>(Resource.Id.frameViewTimeItemLine4);
            ItemText4 = view.FindViewById<TextView>(Resource.Id.textViewTimeItemLine4);

            ItemContainer5 = view.FindViewById<FrameLayout>(Resource.Id.frameViewTimeItemLine5);
            ItemText5 = view.FindViewById<TextView>(Resource.Id.textViewTimeItemLine5);

            ItemContainer6 = view.FindViewById<FrameLayout>(Resource.Id.frameViewTimeItemLine6);
            ItemText6 = view.FindViewById<TextView>(Resource.Id.textViewTimeItemLine6);

            // Index 0 to 5 maps to ItemText1 to ItemText6 in order, and the length is always 6.
            // Callers can address a line by index instead of by property.
            viewsArray = new TextView[]
            {
                ItemText1,
                ItemText2,
                ItemText3,
                ItemText4,
                ItemText5,
                ItemText6
            };
        }

		/// <summary>
		/// Gets the item container1.
		/// </summary>
		/// <value>The item container1.</value>
        public FrameLayout ItemContainer1 { get; private set; }

		/// <summary>
		/// Gets the item text1.
		/// </summary>
		/// <value>The item text1.</value>
        public TextView ItemText1 { get; private set; }

		/// <summary>
		/// Gets the item container2.
		/// </summary>
		/// <value>The item container2.</value>
		public FrameLayout ItemContainer2 { get; private set; }

		/// <summary>
		/// Gets the item text2.
		/// </summary>
		/// <value>The item text2.</value>
        public TextView ItemText2 { get; private set; }

		/// <summary>
		/// Gets the item container3.
		/// </summary>
		/// <value>The item container3.</value>
        public FrameLayout ItemContainer3 { get; private set; }

		/// <summary>
		/// Gets the item text3.
		/// </summary>
		/// <value>The item text3.</value>
        public TextView ItemText3 { get; private set; }

		/// <summary>
		/// Gets the item container4.
		/// </summary>
		/// <value>The item container4.</value>
        public FrameLayout ItemContainer4 { get; private set; }

		/// <summary>
		/// Gets the item text4.
		/// </summary>
		/// <value>The item text4.</value>
        public TextView ItemText4 { get; private set; }

		/// <summary>
		/// Gets the item container5.
		/// </summary>
		/// <value>The item container5.</value>
        public FrameLayout ItemContainer5 { get; private set; }

		/// <summary>
		/// Gets the item text5.
		/// </summary>
		/// <value>The item text5.</value>
        public TextView ItemText5 { get; private set; }

		/// <summary>
		/// Gets the item container6.
		/// </summary>
		/// <value>The item container6.</value>
        public FrameLayout ItemContainer6 { get; private set; }

		/// <summary>
		/// Gets the item text6.
		/// </summary>
		/// <value>The item text6.</value>
        public TextView ItemText6 { get; private set; }

		/// <summary>
		/// Gets the views array.
		/// </summary>
		/// <value>The views array.</value>
        public TextView[] viewsArray { get; private set; }

		/// <summary>
		/// The holder outlives row recycling. Keeping each view's handler lets it be unsubscribed
		/// later, since a C# event can only be removed with the same delegate instance; without
		/// this, handlers would pile up on reused views.
		/// </summary>
		Dictionary<View, EventHandler> _clickDelegatesForTextViews = new Dictionary<View, EventHandler>();

		/// <summary>
        /// Registers the sole click event
        /// Already existing click events will be unregistered.
        /// </summary>
        public void RegisterSoleClickEvent(View view, EventHandler clickDelegate)
        {
            // A null view is ignored, so a missing slot in the layout is tolerated.
            if (view == null)
                return;

            // remove any existing event first
            if (_clickDelegatesForTextViews.ContainsKey(view))
            {
                // Unsubscribing and removing the entry first means the Add below can never throw
                // on a duplicate key.
                view.Click -= _clickDelegatesForTextViews[view];
                _clickDelegatesForTextViews.Remove(view);
            }

            // Passing null just clears the view's existing handler and registers nothing.
            if (clickDelegate != null)
            {
                _clickDelegatesForTextViews.Add(view, clickDelegate);
                view.Click += clickDelegate;
            }
        }
    }
}
