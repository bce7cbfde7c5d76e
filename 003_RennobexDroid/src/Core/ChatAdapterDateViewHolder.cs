/*
 * Keeps the date balloon's text view, found once, so ChatAdapter can write a separator's date into
 * a recycled row.
 */
using System;
using Android.Views;
using Android.Widget;

namespace Rennobex.Droid.Core
{
	public sealed class ChatAdapterDateViewHolder
		: Java.Lang.Object
	{
		public ChatAdapterDateViewHolder(View view)
		{
			DateTextView = view.FindViewById<TextView> (Resource.Id.text_view_date_balloon);
		}

		public TextView DateTextView { get; private set; }
	}
}
