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
	/// Family list item view holder.
	/// </summary>
	public class FamilyListItemViewHolder : Java.Lang.Object
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Rennobex.Droid.Core.FamilyListItemViewHolder"/> class.
		/// </summary>
		/// <param name="view">View.</param>
		public FamilyListItemViewHolder (View view)
		{
			// One holder type serves both the add and normal layouts. FindViewById returns null
			// for an id the inflated layout lacks, so AddImageView can be null.
			NameText = view.FindViewById<TextView> (Resource.Id.familyListItemText);
			AddImageView = view.FindViewById<ImageView> (Resource.Id.familyListItemAddImage);
		}


		/// <summary>
		/// Gets the name text.
		/// </summary>
		/// <value>The name text.</value>
		public TextView NameText { get; private set; }

		/// <summary>
		/// Gets the add image view.
		/// </summary>
		/// <value>The add image view.</value>
		public ImageView AddImageView { get; private set; }
	}
}
