using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Rennobex.Droid.Core
{
	/// <summary>
	/// Time group adapter item header view holder.
	/// </summary>
    public class TimeGroupAdapterItemHeaderViewHolder : Java.Lang.Object
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="Rennobex.Droid.Core.TimeGroupAdapterItemHeaderViewHolder"/> class.
		/// </summary>
		/// <param name="view">View.</param>
		public TimeGroupAdapterItemHeaderViewHolder (View view)
		{
            // The header row has only this label; it is null if the inflated layout lacks the id.
            ItemHeaderText = view.FindViewById<TextView>(Resource.Id.textViewHeaderForTime);
		}

		/// <summary>
		/// Gets the item header text.
		/// </summary>
		/// <value>The item header text.</value>
        public TextView ItemHeaderText { get; private set; }
	}
}
