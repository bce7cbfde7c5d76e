/*
 * Holds the title and value text views of one info row. They are looked up once from the inflated
 * view so an adapter can reuse them when the row is recycled.
 */
using System;

using Android.Widget;
using Android.Views;
using Android.Content;

namespace Rennobex.Droid.Core
{
    public class DoctorInfoAdapterViewHolder : Java.Lang.Object
    {
        public DoctorInfoAdapterViewHolder(View view)
        {
            this.TitleInfoTextView = view.FindViewById<TextView>(Resource.Id.textViewTitleInfo);
            this.ValueInfoTextView = view.FindViewById<TextView>(Resource.Id.textViewValueInfo);
        }

        public TextView TitleInfoTextView { get; private set; }
        public TextView ValueInfoTextView { get; private set; }
    }
}
