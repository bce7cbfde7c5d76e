/*
 * Keeps the title and value text views of one clinic info row, looked up once from the row's
 * layout so an adapter can refill them when the row is reused.
 */
using System;
using Android.Widget;
using Android.Views;

namespace Rennobex.Droid.Core
{
    public class ClinicInfoAdapterViewHolder : Java.Lang.Object
    {
        public ClinicInfoAdapterViewHolder(View view)
        {
            TitleInfoTextView = view.FindViewById<TextView>(Resource.Id.textViewTitleInfo);
            ValueInfoTextView = view.FindViewById<TextView>(Resource.Id.textViewValueInfo);
        }

        public TextView TitleInfoTextView { get; private set; }
        public TextView ValueInfoTextView { get; private set; }
    }
}
