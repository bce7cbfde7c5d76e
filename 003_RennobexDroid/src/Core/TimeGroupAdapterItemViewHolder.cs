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
    /// Time group adapter item view holder.
    /// </summary>
    public class TimeGroupAdapterItemViewHolder : Java.Lang.Object
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="Rennobex.Droid.Core.TimeGroupAdapterItemViewHolder"/> class.
		/// </summary>
		/// <param name="view">View.</param>
        public TimeGroupAdapterItemViewHolder(View view)
        {
            // Both views are looked up once per inflated row. The check image is null if the
            // layout lacks its id.
            ItemText = view.FindViewById<TextView>(Resource.Id.textViewTimeItemLine);
            ItemCheckImage = view.FindViewById<ImageView>(Resource.Id.imageViewTimeSelect);
        }

		/// <summary>
		/// Gets the item text.
		/// </summary>
		/// <value>The item text.</value>
        public TextView ItemText { get; private set; }

		/// <summary>
		/// Gets the item check image.
		/// </summary>
		/// <value>The item check image.</value>
        public ImageView ItemCheckImage { get; private set; }
    }
}
