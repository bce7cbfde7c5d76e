/*
 * Caches the views of one clinic row and fills them from a ModelClinics, including a rating and
 * response count that may need a per-clinic fetch. PopulateViewHolder binds the item, loads
 * missing details asynchronously and caches them on the item, then sets the photo and the favorite
 * indicator. Tapping the favorite area calls DrawStateAndFavoriteButton with the clinic bound at
 * that moment. That call toggles the favorite state through ManagerWorkWithFavorites and in the
 * model.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Core.LocalizationConst;
using System;
using System.Net;
using System.Text;

namespace Rennobex.Droid.Core
{
	public sealed class ClinicAdapterViewHolder : Java.Lang.Object, ICommonViewHolderPopulate<ModelClinics, ManagerClinicDetails>, ICommonViewHolderDataSource<ModelClinics>
	{
		Drawable _doctorAddToFavoriteButton;
		Drawable _doctorOutFromFavoriteButton;

		Activity _context;

		public ClinicAdapterViewHolder(Activity context, View view)
		{
			this.ClinicPhotoImageView = view.FindViewById<ImageView>(Resource.Id.imageViewClinicPhoto);
			this.NameTextView = view.FindViewById<TextView>(Resource.Id.textViewNameAddress);
			this.ResponsesCountTextView = view.FindViewById<TextView>(Resource.Id.textViewClinicResponsesCount);
			this.AddressTextView = view.FindViewById<TextView>(Resource.Id.textViewAddress);
			this.WorkTimeTextView = view.FindViewById<TextView>(Resource.Id.textViewWorkTime);
			this.ClinicRatingBar = view.FindViewById<RatingBar>(Resource.Id.ratingBarClinicRating);
			this.ButtonAddToFavoritesRelativeLayout = view.FindViewById<RelativeLayout>(Resource.Id.buttonAddToFavoritesRelativeLayout);
			this.ClinicAddToFavoriteButton = view.FindViewById<ImageView>(Resource.Id.buttonAddToFavoriteDoctor);
			this.ClinicAddToFavoriteTextView = view.FindViewById<TextView>(Resource.Id.buttonAddToFavoriteDoctorTextValue);
			_context = context;

			// The handler reads DataSourceItem when tapped, so after the row is recycled it acts
			// on the clinic currently shown, not the one bound when the holder was created.
			ButtonAddToFavoritesRelativeLayout.Click += (sender, e) =>
				{
					DrawStateAndFavoriteButton(DataSourceItem, view, context);
				};

			this._doctorAddToFavoriteButton = context.Resources.GetDrawable(Resource.Drawable.heart_blue);
			this._doctorOutFromFavoriteButton = context.Resources.GetDrawable(Resource.Drawable.heart_red);
		}

		public ImageView ClinicPhotoImageView { get; private set; }
		public TextView NameTextView { get; private set; }
		public TextView ResponsesCountTextView { get; private set; }
		public TextView AddressTextView { get; private set; }
		public TextView WorkTimeTextView { get; private set; }
		public RatingBar ClinicRatingBar { get; private set; }

		public ModelClinics DataSourceItem { get; set; }

		public RelativeLayout ButtonAddToFavoritesRelativeLayout { get; set; }
		public ImageView ClinicAddToFavoriteButton { get; private set; }
		public TextView ClinicAddToFavoriteTextView { get; private set; }

		public async void PopulateViewHolder(ModelClinics item, ManagerClinicDetails manager)
		{
			this.DataSourceItem = item;

			// Clears the previous image so a recycled row does not show another clinic's photo
			// while the new one loads.
			this.ClinicPhotoImageView.SetImageBitmap(null);
			this.NameTextView.Text = CoreStaticData.CoreTrimExtension(item.ClinicName);
			this.AddressTextView.Text = CoreStaticData.CoreTrimExtension(item.ClinicAddress);
			this.WorkTimeTextView.Text = CoreStaticData.CoreTrimExtension(item.ClinicWorkTime);

			// Details are fetched once per clinic and stored on the item, so later bindings of the
			// same clinic skip the request. A failed request leaves them null, and the rating is
			// then not set.
			if (item.ClinicDetails == null)
			{
				manager = new ManagerClinicDetails();
				var loadClinicRequestTask = manager.LoadData(item.ClinicId);
				var statusCode = await loadClinicRequestTask;
				if (statusCode == HttpStatusCode.Accepted && manager.ClinicDetails != null)
				{
					item.ClinicDetails = manager.ClinicDetails;
				}
				// During the await this holder may have been rebound to another clinic. Returning
				// here stops the late result from overwriting that row.
				if (this.DataSourceItem != item)
				{
					return;
				}
			}

			if (item.ClinicDetails != null)
			{
				this.ClinicRatingBar.Rating = item.ClinicDetails.ClinicRating;
				this.ResponsesCountTextView.Text = String.Format(LocalizationHelper.Instance.ResponsesCount, item.ClinicDetails.ClinicResponsesCount);
			}

			if (!String.IsNullOrEmpty(item.ClinicImageUrl))
			{
				// A clinic without an image URL gets the helper's default drawable. One with a URL
				// has the clinic no-avatar drawable as its fallback.
				UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable(this.ClinicPhotoImageView, null, item.ClinicImageUrl, CoreStaticData.GetPlaceholderNoAvatarClinicDrawable(this._context), CoreStaticData.ImageLoadedCallbackInstance);
			}
			else
			{
				UrlImageViewHelper.UrlImageViewHelper.SetDefaultDrawable(this.ClinicPhotoImageView);
			}

			// InFavorites equal to 1 means the clinic is a favorite; any other value shows the add
			// state.
			if (DataSourceItem.InFavorites != 1)
			{
				ClinicAddToFavoriteButton.SetImageDrawable(this._doctorAddToFavoriteButton);
				ClinicAddToFavoriteTextView.Text = _context.GetString(Resource.String.state_favorite_doctor_to);
			}
			else
			{
				ClinicAddToFavoriteButton.SetImageDrawable(this._doctorOutFromFavoriteButton);
				ClinicAddToFavoriteTextView.Text = _context.GetString(Resource.String.state_favorite_doctor_in);
			}
		}

		/// <summary>
		/// view and context are dereferenced unconditionally, so callers must pass both despite the
		/// defaults. Nothing happens unless ApiHelper.Token is non-empty. Otherwise the clinic's
		/// InFavorites flips between 1 and 0, the matching add or remove call is made, and the icon
		/// and label are updated to the new state.
		/// </summary>
		public void DrawStateAndFavoriteButton(ModelClinics selectedClinic, View view = null, Activity context = null)
		{
			ImageView clinicAddToFavoriteButton;
			TextView clinicAddToFavoriteTextView;

			clinicAddToFavoriteButton = view.FindViewById<ImageView>(Resource.Id.buttonAddToFavoriteDoctor);
			clinicAddToFavoriteTextView = view.FindViewById<TextView>(Resource.Id.buttonAddToFavoriteDoctorTextValue);

			Drawable favoritesRed = context.Resources.GetDrawable(Resource.Drawable.favorite_red);
			Drawable favoritesGray = context.Resources.GetDrawable(Resource.Drawable.favorite_gray);

			if (!String.IsNullOrEmpty(ApiHelper.Token))
			{
				if (selectedClinic.InFavorites != 1)
				{
					ManagerWorkWithFavorites.AddToFavoritesClinic(selectedClinic.ClinicId);

					clinicAddToFavoriteButton.SetImageDrawable(favoritesRed);
					clinicAddToFavoriteTextView.Text = context.Resources.GetString(Resource.String.state_favorite_doctor_in);

					selectedClinic.InFavorites = 1;
				}
				else
				{
					ManagerWorkWithFavorites.RemoveFromFavoritesClinic(selectedClinic.ClinicId);

					clinicAddToFavoriteButton.SetImageDrawable(favoritesGray);
					clinicAddToFavoriteTextView.Text = context.Resources.GetString(Resource.String.state_favorite_doctor_to);
					selectedClinic.InFavorites = 0;
				}
			}
		}
	}
}
