using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.BusinessLayer.Managers;

namespace Rennobex.Droid.Core
{
	/// <summary>
	/// My schedule adapter view holder.
	/// </summary>
	public sealed class MyScheduleAdapterViewHolder : Java.Lang.Object, ICommonViewHolderPopulate<ModelScheduleClient, ManagerExpert>, ICommonViewHolderDataSource<ModelScheduleClient>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Rennobex.Droid.Core.MyScheduleAdapterViewHolder"/> class.
		/// </summary>
		/// <param name="view">View.</param>
		public MyScheduleAdapterViewHolder (View view)
		{
			DoctorNameTextView = view.FindViewById<TextView> (Resource.Id.textViewNameSurname);
			ClinicNameTextView = view.FindViewById<TextView> (Resource.Id.textViewClinicName);
			DateTimeTextView = view.FindViewById<TextView> (Resource.Id.textViewDateTime);
			DoctorPhotoImageView = view.FindViewById<ImageView> (Resource.Id.imageViewDoctorPhoto);
		}

		/// <summary>
		/// Gets the doctor name text view.
		/// </summary>
		/// <value>The doctor name text view.</value>
		public TextView DoctorNameTextView { get; private set; }

		/// <summary>
		/// Gets the clinic name text view.
		/// </summary>
		/// <value>The clinic name text view.</value>
		public TextView ClinicNameTextView { get; private set; }

		/// <summary>
		/// Gets the date time text view.
		/// </summary>
		/// <value>The date time text view.</value>
		public TextView DateTimeTextView { get; private set; }

		/// <summary>
		/// Gets the doctor photo image view.
		/// </summary>
		/// <value>The doctor photo image view.</value>
		public ImageView DoctorPhotoImageView { get; private set; }


		#region ICommonViewHolderDataSource implementation

		/// <summary>
		/// PopulateViewHolder does not set this. Whoever binds the holder must assign it if the
		/// row's model is needed later.
		/// </summary>
		public ModelScheduleClient DataSourceItem { get; set; }

		#endregion

		#region ICommonViewHolderPopulate implementation

		/// <summary>
		/// The manager argument is not used here. The item must be non-null, and all four views
		/// must exist in the layout, or the assignments below throw.
		/// </summary>
		public void PopulateViewHolder (ModelScheduleClient item, ManagerExpert manager = null)
		{
			DoctorNameTextView.Text = item.NameLastAndFirst;
			ClinicNameTextView.Text = item.ClinicName;
			DateTimeTextView.Text = item.DateTimeFull;
			// The photo is loaded asynchronously from its URL. The placeholder and loaded callback
			// are shared static instances from CoreStaticData rather than created per row.
			UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable (DoctorPhotoImageView, null, item.ExpertImageUrl, CoreStaticData.PlaceholderDrawable, CoreStaticData.ImageLoadedCallbackInstance);
		}

		#endregion

	}
}
