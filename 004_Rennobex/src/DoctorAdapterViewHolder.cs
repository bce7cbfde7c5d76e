/*
 * Binds one expert record to a row of the doctor list and handles the row's taps. The constructor
 * looks up the row's child views and loads the icons it needs. It then resets the texts and fills
 * speciality, clinics and up to three work-time rows from the expert's first clinic. DoctorAdapter
 * then calls PopulateViewHolder for rating, photo, name, response count, links and favorite icon.
 * For visit lists it also calls PopulateRequestStateHolder for the request state and time. Taps on
 * the favorites area toggle the expert's favorite state through DrawStateAndFavoriteButton. Taps
 * on the references text open the first stored link.
 */
namespace Rennobex.Droid
{
	using System;
	using System.Text;

	using Android.App;
	using Android.Content;
	using Android.Graphics.Drawables;
	using Android.OS;
	using Android.Runtime;
	using Android.Views;
	using Android.Widget;
	using Rennobex.Core;
	using Rennobex.Core.BusinessLayer.Managers;
	using Rennobex.Core.BusinessLayer.Models;
	using Rennobex.Core.DataAccessLayer;
	using UrlImageViewHelper;

	/// <summary>
	/// Extends Java.Lang.Object so an instance can be stored in an Android View.Tag, as
	/// DoctorAdapter does for newly inflated rows. The isCurrentVisit constructor flag must match
	/// the inflated layout, since every child view is found by id.
	/// </summary>
	public class DoctorAdapterViewHolder : Java.Lang.Object, ICommonViewHolderPopulate<ModelExpert, ManagerExpert>, ICommonViewHolderDataSource<ModelExpert>
	{
		/// <summary>
		/// Статус для зеленого круга -- в сети.
		/// </summary>
		private Drawable _doctorStateAvailableDrawable;

		/// <summary>
		/// Статус для серого круга = записан(я)
		/// </summary>
		private Drawable _doctorStateRegisteredDrawable;

		/// <summary>
		/// Статус для желтого круга = в работе.
		/// </summary>
		private Drawable _doctorStateInWorkDrawable;

		/// <summary>
		/// Добавить в избранное
		/// </summary>
		private Drawable _doctorAddToFavoriteButton;

		/// <summary>
		/// Icon shown when the expert is already a favorite, so that a tap removes it.
		/// </summary>
		private Drawable _doctorOutFromFavoriteButton;

		private Drawable _chatAvailableDrawable;

		/// <summary>
		/// Used for string resources, the avatar placeholder and starting the view intent for
		/// links.
		/// </summary>
		private Activity _context;

		public DoctorAdapterViewHolder(Activity context, View view, ModelExpert expert, Drawable chatAvailableDrawable,
			bool isCurrentVisit = false)
		{
			// Only the search layout has work-time views. For visit rows these properties stay
			// null, so every work-time call below is guarded by the same flag.
			if (!isCurrentVisit)
			{
				this.WorkTimeAllLayouts = view.FindViewById<LinearLayout>(Resource.Id.doctor_search_list_item_work_time_all_layouts);
				this.WorkTimeFirstLayout = view.FindViewById<LinearLayout>(Resource.Id.doctor_search_list_item_work_time_first_layout);
				this.WorkTimeFirstDayOfWeekLayout = view.FindViewById<TextView>(Resource.Id.doctor_search_list_item_work_time_first_layout_day_of_week);
				this.WorkTimeFirstTimeValueLayout = view.FindViewById<TextView>(Resource.Id.doctor_search_list_item_work_time_first_layout_time_value);
				this.WorkTimeSecondLayout = view.FindViewById<LinearLayout>(Resource.Id.doctor_search_list_item_work_time_second_layout);
				this.WorkTimeSecondDayOfWeekLayout = view.FindViewById<TextView>(Resource.Id.doctor_search_list_item_work_time_second_layout_day_of_week);
				this.WorkTimeSecondTimeValueLayout = view.FindViewById<TextView>(Resource.Id.doctor_search_list_item_work_time_second_layout_time_value);
				this.WorkTimeThirdLayout = view.FindViewById<LinearLayout>(Resource.Id.doctor_search_list_item_work_time_third_layout);
				this.WorkTimeThirdDayOfWeekLayout = view.FindViewById<TextView>(Resource.Id.doctor_search_list_item_work_time_third_layout_day_of_week);
				this.WorkTimeThirdTimeValueLayout = view.FindViewById<TextView>(Resource.Id.doctor_search_list_item_work_time_third_layout_time_value);
			}

			// рейтинг звездами
			this.RatingBar = view.FindViewById<RatingBar>(Resource.Id.doctor_search_list_item_rating_bar);

			// изображение
			this.DoctorPhotoImageView = view.FindViewById<ImageView>(Resource.Id.doctor_search_list_item_doctor_image_view);

			// Имя
			this.NameTextView = view.FindViewById<TextView>(Resource.Id.doctor_search_list_item_name_text_view);

			// клиники
			this.ClinicsTextView = view.FindViewById<TextView>(Resource.Id.doctor_search_list_item_clinics_text_view);

			// количество откликов
			this.ResponseCountTextView = view.FindViewById<TextView>(Resource.Id.doctor_search_list_item_response_count_text_view);

			// специальность
			this.SpecialityTextView = view.FindViewById<TextView>(Resource.Id.doctor_search_list_item_specialty_text_view);

			MyView = view;
			this.ButtonAddToFavoritesRelativeLayout = view.FindViewById<RelativeLayout>(Resource.Id.doctor_search_list_item_add_to_favorites);
			this.DoctorAddToFavoriteButton = view.FindViewById<ImageView>(Resource.Id.doctor_search_list_item_add_to_favorites_doctor_image_view);
			this.DoctorReferencesTextView = view.FindViewById<TextView>(Resource.Id.doctor_search_list_item_add_to_favorites_references_text_view);

			this.DataSourceItem = expert;
			this._chatAvailableDrawable = chatAvailableDrawable;
			this._context = context;
			// A tap passes DataSourceItem as it is at tap time, together with this row's view and
			// activity.
			this.ButtonAddToFavoritesRelativeLayout.Click += (sender, e) => this.DrawStateAndFavoriteButton (
				this.DataSourceItem, view, context);
			this.DoctorReferencesTextView.Click += (sender, e) =>
			{
				// PopulateViewHolder sets UrlSourceFirstElement and leaves it null when the first
				// link is empty, so such a tap does nothing. Otherwise ACTION_VIEW lets the system
				// choose an app for the address.
				if (!string.IsNullOrEmpty(UrlSourceFirstElement))
				{
					var uri = Android.Net.Uri.Parse(this.UrlSourceFirstElement);
					var intent = new Intent(Intent.ActionView, uri);
					this._context.StartActivity(intent);
				}
			};
			this._doctorStateAvailableDrawable = context.Resources.GetDrawable (Resource.Drawable.doctor_state_available);
			this._doctorStateRegisteredDrawable = context.Resources.GetDrawable (Resource.Drawable.doctor_state_registered);
			this._doctorStateInWorkDrawable = context.Resources.GetDrawable (Resource.Drawable.doctor_state_inwork);
			this._doctorAddToFavoriteButton = context.Resources.GetDrawable (Resource.Drawable.add_doctor_to_favorite);
			this._doctorOutFromFavoriteButton = context.Resources.GetDrawable (Resource.Drawable.doctor_profile_del_favorite);

			// Clears name, clinics, speciality and references and sets the response count to "0".
			// A recycled view then shows no text from its previous record before it is filled.
			if (!isCurrentVisit)
			{
				this.InitDefaultParameters();
			}
			else
			{
				this.InitDefaultParametersCurrentVisit();
			}

			// Speciality, clinics and work time come only from the expert's clinic records. With
			// none, both texts are blanked.
			if (expert.Clinics != null)
			{
				var cls = expert.Clinics.GetRecordList ();
				if (cls != null && cls.Count > 0)
				{
					this.SpecialityTextView.Text = expert.SpecialityNames;

					if (!isCurrentVisit)
					{
						// Visit rows leave the clinics text empty here. PopulateRequestStateHolder
						// later fills it with the booked service.
						this.ClinicsTextView.Text = ApiHelper.ToClinicNames(ApiHelper.ToListByType<ModelClinicSpecialityIds>(cls));
					}

					var clinicsSpecializationIds = ApiHelper.ToListByType<ModelClinicSpecialityIds> (cls);

					if (!isCurrentVisit)
					{
						// All three rows are shown first, because a recycled view may have some
						// hidden from an earlier record. The branches below then hide what this
						// record does not need.
						this.WorkTimeVisibleAll();

						// Work time is taken only from the first clinic entry, and at most the
						// first three returned lines are shown. Example: two lines fill the first
						// two rows and hide the third; no lines hide the whole block.
						var list = ApiHelper.ConvertToClinicWorkTimeStringSingle(clinicsSpecializationIds[0], null);

						if (list != null && list.Count > 0)
						{
							this.WorkTimeFirstDayOfWeekLayout.Text = list[0].ResultDayOfWeek;
							this.WorkTimeFirstTimeValueLayout.Text = list[0].ResultWorkTime;

							if (list.Count > 1)
							{
								this.WorkTimeSecondDayOfWeekLayout.Text = list[1].ResultDayOfWeek;
								this.WorkTimeSecondTimeValueLayout.Text = list[1].ResultWorkTime;

								if (list.Count > 2)
								{
									this.WorkTimeThirdDayOfWeekLayout.Text = list[2].ResultDayOfWeek;
									this.WorkTimeThirdTimeValueLayout.Text = list[2].ResultWorkTime;
								}
								else
								{
									this.WorkTimeHideThirdOnly();
								}
							}
							else
							{
								this.WorkTimeHideSecondAndThird();
							}
						}
						else
						{
							this.WorkTimeHideAll();
						}
					}
				}
				else
				{
					this.SpecialityTextView.Text = string.Empty;
					this.ClinicsTextView.Text = string.Empty;
				}
			}
			else
			{
				this.SpecialityTextView.Text = string.Empty;
				this.ClinicsTextView.Text = string.Empty;
			}
		}

		public LinearLayout WorkTimeAllLayouts { get; private set; }

		public LinearLayout WorkTimeFirstLayout { get; private set; }

		public TextView WorkTimeFirstDayOfWeekLayout { get; private set; }

		public TextView WorkTimeFirstTimeValueLayout { get; private set; }

		public LinearLayout WorkTimeSecondLayout { get; private set; }

		public TextView WorkTimeSecondDayOfWeekLayout { get; private set; }

		public TextView WorkTimeSecondTimeValueLayout { get; private set; }

		public LinearLayout WorkTimeThirdLayout { get; private set; }

		public TextView WorkTimeThirdDayOfWeekLayout { get; private set; }

		public TextView WorkTimeThirdTimeValueLayout { get; private set; }

		public RatingBar RatingBar { get; private set; }

		public ImageView DoctorPhotoImageView { get; private set; }

		public TextView NameTextView { get; private set; }

		public TextView ClinicsTextView { get; private set; }

		public TextView ResponseCountTextView { get; private set; }

		public TextView SpecialityTextView { get; private set; }

		public ImageView ChatAvailableImageView { get; private set; }

		public TextView PhoneNumberTextView { get; private set; }

		public TextView WorkTimeTextView { get; private set; }

		public RelativeLayout ButtonAddToFavoritesRelativeLayout { get; set; }

		public DoctorAdapterViewHolder Holder { get; private set; }

		public ImageView DoctorAddToFavoriteButton { get; private set; }

		public TextView DoctorReferencesTextView { get; private set; }

		public string UrlSourceFirstElement { get; private set; }

		/// <summary>
		/// Статус заявки (Новая, в ожидании, отказ, завершена...)
		/// </summary>
		public TextView StateOfRequestTextView { get; private set; }

		public TextView TimeOfWorkTextView { get; private set; }

		public ModelExpert DataSourceItem { get; set; }

		public View MyView { get; set; }

		/// <summary>
		/// Works on the three rows one by one. WorkTimeHideAll works on their shared container
		/// instead.
		/// </summary>
		private void WorkTimeVisibleAll()
		{
			this.WorkTimeFirstLayout.Visibility = ViewStates.Visible;
			this.WorkTimeSecondLayout.Visibility = ViewStates.Visible;
			this.WorkTimeThirdLayout.Visibility = ViewStates.Visible;
		}

		private void WorkTimeHideAll()
		{
			this.WorkTimeAllLayouts.Visibility = ViewStates.Gone;
		}

		private void WorkTimeHideThirdOnly()
		{
			this.WorkTimeThirdLayout.Visibility = ViewStates.Gone;
		}

		private void WorkTimeHideSecondAndThird()
		{
			this.WorkTimeSecondLayout.Visibility = ViewStates.Gone;
			this.WorkTimeThirdLayout.Visibility = ViewStates.Gone;
		}

		/// <summary>
		/// Placeholder values shown until PopulateViewHolder runs. The response count starts at "0"
		/// rather than empty.
		/// </summary>
		private void InitDefaultParameters()
		{
			this.NameTextView.Text = string.Empty;
			this.ClinicsTextView.Text = string.Empty;
			this.ResponseCountTextView.Text = "0";
			this.SpecialityTextView.Text = string.Empty;
			this.DoctorReferencesTextView.Text = string.Empty;
		}

		/// <summary>
		/// Same resets as InitDefaultParameters, called for visit rows.
		/// </summary>
		private void InitDefaultParametersCurrentVisit()
		{
			this.NameTextView.Text = string.Empty;
			this.ClinicsTextView.Text = string.Empty;
			this.ResponseCountTextView.Text = "0";
			this.SpecialityTextView.Text = string.Empty;
			this.DoctorReferencesTextView.Text = string.Empty;
		}

		/// <summary>
		/// Looks up the time and state views on each call, since only the visit layout has them.
		/// Both are cleared before filling, so a record without potentials shows neither.
		/// </summary>
		public void PopulateRequestStateHolder(ModelExpert item, View view)
		{
			this.TimeOfWorkTextView = view.FindViewById<TextView>(
			Resource.Id.doctors_list_item_current_visits_or_old_visits_arange_time_text_view);
			this.TimeOfWorkTextView.Text = string.Empty;

			// состояние заявки(новая, в работе, завершена, отказ)
			this.StateOfRequestTextView = view.FindViewById<TextView>(
			                              Resource.Id.doctors_list_item_current_visits_or_old_visits_state_text_view);
			this.StateOfRequestTextView.Text = string.Empty;

			if (item.Potentials != null)
			{
				var potentials = item.Potentials.GetRecordList();

				// Only the first potential is shown.
				if (potentials.Count != 0)
				{
					var potentialsModel = ApiHelper.ToListByType<ModelPotential>(potentials);

					this.StateOfRequestTextView.Text = potentialsModel[0].PotentialStateName;
					// Replaces the clinics text with the localized booking label, a colon and the
					// booked service name.
					this.ClinicsTextView.Text = this._context.GetString(Resource.String.BookingSpecialization) + ": "
						+ potentialsModel[0].ClinicServiceName;

					// DateTime.MinValue marks a potential with no scheduled start, so the creation
					// date is shown in long form instead. Otherwise the start time is shown in the
					// default DateTime format.
					if (potentialsModel[0].ScheduleBeginTime.Equals(DateTime.MinValue))
					{
						this.TimeOfWorkTextView.Text = this._context.GetString(Resource.String.DateBooking) + ": " 
							+ potentialsModel[0].Createdate.ToLongDateString();
					}
					else
					{
						this.TimeOfWorkTextView.Text = 
							this._context.GetString(Resource.String.CurentVisitTimeArrangement) + ": " 
							+ potentialsModel[0].ScheduleBeginTime.ToString();
					}
				}
			}
		}

		/// <summary>
		/// Called by DoctorAdapter right after construction. Also resets UrlSourceFirstElement, so
		/// a reference tap never opens a link left from another record.
		/// </summary>
		public void PopulateViewHolder(ModelExpert item, ManagerExpert manager)
		{
			this.DataSourceItem = item;
            this.RatingBar.Rating = item.ExpertRating;
			// The no-avatar placeholder is passed in as the drawable to show for the image at
			// ExpertImageUrl until that image is set.
			UrlImageViewHelper.SetUrlDrawable(this.DoctorPhotoImageView, null, item.ExpertImageUrl, 
				CoreStaticData.GetPlaceholderNoAvatarDrawable(this._context), CoreStaticData.ImageLoadedCallbackInstance);

			this.NameTextView.Text = item.Name;

			// количество обращений
			if (item.ExpertResponsesCount != 0)
			{
				this.ResponseCountTextView.Text = item.ExpertResponsesCount.ToString();
			}
			else
			{
				this.ResponseCountTextView.Text = "0";
			}

			this.UrlSourceFirstElement = null;

			// With no Links collection the references text keeps the empty value set in the
			// constructor.
			if (item.Links != null)
			{
				var links = item.Links.GetRecordList();

				if (links.Count != 0)
				{
					var listLinks = ApiHelper.ToListByType<ModelLink>(links);
					var firstLink = listLinks[0].Link.ToString();

					// если ссылка пустая не показываем её(и соответственно не сохраняем)
					if (!string.IsNullOrEmpty(firstLink))
					{
						this.UrlSourceFirstElement = listLinks[0].Link.ToString();

						// The text is shortened to fit the row. With several links, a first link
						// longer than 9 characters shows its first 10 characters, "..", the
						// localized "and" and the count of the other links. Example: a
						// 30-character link among 3 records gives its first 10 characters, ".. ",
						// the word and 2. A link of exactly 10 characters also gets the suffix.
						if (links.Count > 1)
						{
							// если содержимое слишком длинное
							if (firstLink.Length > 9)
							{
								this.DoctorReferencesTextView.Text = firstLink.Substring(0, 10) + ".. "
									+ this._context.GetString(Resource.String.booking_and) + " " 
									+ (item.Links.Records.Count - 1);
							}
							else
							{
								this.DoctorReferencesTextView.Text = firstLink.ToString();
							}
						}
						else
						{
							// Если слишком длинная ссылка
							if (firstLink.Length > 15)
							{
								// A single link longer than 15 characters is cut to its first 16.
								// A 16-character link is therefore shown whole either way.
								this.DoctorReferencesTextView.Text = firstLink.Substring(0, 16);
							}
							else
							{
								this.DoctorReferencesTextView.Text = firstLink.ToString();
							}
						}
					}
					else
					{
						this.DoctorReferencesTextView.Text = string.Empty;
					}
				}
				else
				{
					this.DoctorReferencesTextView.Text = string.Empty;
				}
			}

			// Only the value 1 counts as a favorite; any other value shows the add icon.
			if (this.DataSourceItem.InFavorites != 1)
			{
                this.DoctorAddToFavoriteButton.SetImageDrawable(this._doctorAddToFavoriteButton);
			}
			else
			{
                this.DoctorAddToFavoriteButton.SetImageDrawable(this._doctorOutFromFavoriteButton);
			}
		}

		/// <summary>
		/// selectedDoctor decides the direction, while the manager call and the flag change use
		/// DataSourceItem. The click handler passes the same object for both. view and context are
		/// read at once, so both must be given.
		/// </summary>
		public void DrawStateAndFavoriteButton(ModelExpert selectedDoctor, View view = null, Activity context = null)
		{
			var addButton = view.FindViewById<ImageView> (Resource.Id.doctor_search_list_item_add_to_favorites_doctor_image_view);
			var removeButton = context.Resources.GetDrawable (Resource.Drawable.doctor_profile_del_favorite);
			var addedDoctorButton = context.Resources.GetDrawable (Resource.Drawable.add_doctor_to_favorite);
			// Unauthorized users only get a message, and nothing changes locally.
			if (TabActivityBase.IsAutorized)
			{
				if (selectedDoctor.InFavorites != 1)
				{
					// The icon and the local InFavorites flag flip right after the manager call.
					// The next tap then reverses the action, and PopulateViewHolder draws the same
					// icon.
					Rennobex.Core.BusinessLayer.Managers.ManagerWorkWithFavorites.AddToFavoritesDoctor(this.DataSourceItem.ExpertId);
					// removeButton holds the remove-from-favorites icon, shown now that the expert
					// is a favorite.
					addButton.SetImageDrawable(removeButton);
					this.DataSourceItem.InFavorites = 1;
				}
				else
				{
					Rennobex.Core.BusinessLayer.Managers.ManagerWorkWithFavorites.RemoveFromFavoritesDoctor(this.DataSourceItem.ExpertId);
					addButton.SetImageDrawable(addedDoctorButton);
					this.DataSourceItem.InFavorites = 0;
				}
			}
			else
			{                
				StaticData.ShowMessage (context, context.GetString (Resource.String.WorkWithFavUnauthorized), false);
			}
		}
	}
}
