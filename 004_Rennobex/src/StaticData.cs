/*
 * Static Android helper class that binds doctor, clinic and schedule models into views, wires
 * favorite-toggle and chat tap handlers, prepares profile photos, and shows toasts and dialogs.
 * Binding methods fill what the model already holds first, then await a details request, and count
 * only HttpStatusCode.Accepted as success. Tap handlers read TabActivityBase.IsAutorized and the
 * model's InFavorites when the user taps, not when the view is bound. CheckAutorization sets those
 * login values, and ClientProfileActivity.User, which the handlers later read. Rounded placeholder
 * drawables are built once and kept in static fields for later calls. Profile photos pass through
 * path lookup, sampled decoding, scaling, EXIF rotation and a square crop.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using UrlImageViewHelper;
using Rennobex.Core.BusinessLayer.Contracts;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Core.LocalizationConst;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;

using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace Rennobex.Droid
{
	/// <summary>
	/// Static data.
	/// </summary>
	public static class StaticData
	{
        /// <summary>
        /// The photo path.
        /// </summary>
        public static readonly string PhotoPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

        /// <summary>
        /// The tag.
        /// </summary>
        public const string Tag = "dialog_fragment";

        /// <summary>
        /// The profile remove confirmation dialog tag.
        /// </summary>
        public const string ProfileRemoveConfirmationDialogTag = "dialog_fragment_remove_profile";

        /// <summary>
        /// The placeholder no photo drawable.
        /// </summary>
        private static Drawable _placeholderNoPhotoDrawable;

        /// <summary>
        /// The placeholder no photo2x drawable.
        /// </summary>
        private static Drawable _placeholderNoPhoto2xDrawable;

        /// <summary>
        /// The placeholder no avatar drawable.
        /// </summary>
        private static Drawable _placeholderNoAvatarDrawable;

        /// <summary>
        /// The placeholder no avatar clinic drawable.
        /// </summary>
        private static Drawable _placeholderNoAvatarClinicDrawable;

        /// <summary>
        /// Gets the push id from extra.
        /// </summary>
        /// <returns>The push identifier from extra.</returns>
        /// <param name="intent">Intent.</param>
        public static string GetPushIdFromExtra(Intent intent)
        {
            // GetStringExtra returns null when the intent has no "push_id" extra, so a normal
            // launch yields null here.
            return intent.GetStringExtra("push_id");
        }

        /// <summary>
        /// Determines whether this instance is launched from push the specified intent.
        /// </summary>
        /// <returns><c>true</c> if this instance is launched from push the specified intent; otherwise, <c>false</c>.</returns>
        /// <param name="intent">Intent.</param>
        public static bool IsLaunchedFromPush(Intent intent)
        {
            // Null and empty both count as a normal launch, so only an intent carrying a non-empty
            // "push_id" string returns true.
            return !string.IsNullOrEmpty(GetPushIdFromExtra(intent));
        }

        /// <summary>
        /// Makes the call.
        /// </summary>
        /// <param name="act">Current Activity.</param>
        /// <param name="phone">Phone.</param>
        public static void MakeCall(this Activity act, string phone)
        {
            // ActionDial with a "tel:" URI opens the dialer with the number filled in; the user
            // still has to place the call.
            var uri = Android.Net.Uri.Parse("tel:" + phone);
            var intent = new Intent(Intent.ActionDial, uri);

            // ResolveActivity is null when no installed app handles the dial intent, for example
            // on a device without a phone app. In that case nothing is started, and StartActivity,
            // which would otherwise throw, is skipped.
            if (intent.ResolveActivity(act.PackageManager) != null)
            {
                act.StartActivity(intent);
            }
        }

		/// <summary>
		/// Gets the rounded image.
		/// </summary>
		/// <returns>The rounded image.</returns>
		/// <param name="bitmap">Bitmap.</param>
		public static Bitmap GetRoundedImage (this Bitmap bitmap)
		{
			// The output has the same size as the source, and ARGB_8888 gives it an alpha channel,
			// so the corners cut away below can stay transparent.
			Bitmap output = Bitmap.CreateBitmap (bitmap.Width, bitmap.Height, Bitmap.Config.Argb8888);
			using (Canvas canvas = new Canvas (output)) {
				using (Paint paint = new Paint ()) {
					using (Rect rect = new Rect (0, 0, bitmap.Width, bitmap.Height)) {
						using (RectF rectf = new RectF (rect)) {
							// The radius is half the smaller side, rounded down. A 200x200 bitmap
							// gets radius 100 and becomes a circle; a 200x100 bitmap gets radius
							// 50 and becomes a pill with fully round ends.
							float roundPx = (float)Math.Floor (Math.Min (bitmap.Width, bitmap.Height) * 0.5f);
							paint.AntiAlias = true;
							// Clearing to fully transparent makes every pixel outside the mask
							// drawn next stay see-through.
							canvas.DrawARGB (0, 0, 0, 0);
							paint.Color = Color.Black;
							// The black rounded rect only acts as an opaque mask; its colour never
							// shows in the result.
							canvas.DrawRoundRect (rectf, roundPx, roundPx, paint);
							// SrcIn keeps source pixels only where the canvas is already opaque,
							// so the bitmap drawn next is clipped to the rounded rect. The mode
							// must be set after the mask is drawn and before the bitmap, or no
							// clipping takes place.
							paint.SetXfermode (new PorterDuffXfermode (PorterDuff.Mode.SrcIn));
							canvas.DrawBitmap (bitmap, rect, rect, paint);
						}
					}
				}
			}
			return output;
		}

		/// <summary>
		/// Gets the bytes from bitmap.
		/// </summary>
		/// <returns>The bytes from bitmap.</returns>
		/// <param name="bitmap">Bitmap.</param>
		public static byte[] GetBytesFromBitmap (this Bitmap bitmap)
		{
			byte[] bitmapData = new byte[bitmap.Width * bitmap.Height * 4];
			using (MemoryStream stream = new MemoryStream ()) {
				// PNG is lossless, so the quality value of 100 does not change the output.
				bitmap.Compress (Bitmap.CompressFormat.Png, 100, stream);
				// The returned array is the PNG stream, so its length is the compressed size, not
				// width times height times four.
				bitmapData = stream.ToArray ();
				stream.Flush ();
			}
			return bitmapData;
		}

	    /// <summary>
	    /// Updates the rating bar drawable according to color scheme.
	    /// </summary>
	    /// <param name="context">Context.</param>
	    public static void UpdateRatingBarDrawableAccordingToColorScheme(Context context)
	    {
	        // The custom_ratingbar resource is cast to LayerDrawable, and its layers are replaced
	        // by the platform ids Background, Progress and Empty, so it must contain layers with
	        // those ids.
	        var ratingBarDrawable = context.Resources.GetDrawable(Resource.Drawable.custom_ratingbar) as LayerDrawable;

	        var colorDrawable = context.Resources.GetDrawable(Resource.Drawable.dark);
	        var transparentDrawable = context.Resources.GetDrawable(Resource.Drawable.transparent);

	        // The same "dark" drawable goes into all three layers, so empty, partial and filled
	        // stars share one image.
	        ratingBarDrawable.SetDrawableByLayerId(Android.Resource.Id.Background, colorDrawable);
	        ratingBarDrawable.SetDrawableByLayerId(Android.Resource.Id.Progress, colorDrawable);
	        ratingBarDrawable.SetDrawableByLayerId(Android.Resource.Id.Empty, colorDrawable);
	    }

        /// <summary>
        /// Fills the info.
        /// </summary>
        /// <param name="view">View.</param>
        /// <param name="selectedDoctor">Selected doctor.</param>
        /// <param name="selectedClinic">Selected clinic.</param>
        public async static void FillInfo(this View view, Activity context, ModelExpert selectedDoctor, ModelClinics selectedClinic = null)
        {
            // The doctor and clinic branches are independent but write into the same view ids, so
            // when both models are given, the clinic values written second replace the doctor's.
            if (selectedDoctor != null)
            {
                var doctorImageViewImg = view.FindViewById<ImageView>(Resource.Id.doctorImageViewImg);
                var doctorFIOtextView = view.FindViewById<TextView>(Resource.Id.doctorFIOtextView);
                var specialityTextView = view.FindViewById<TextView>(Resource.Id.specialityTextView);
                var responcesCountTextView = view.FindViewById<TextView>(Resource.Id.responcesCountTextView);
                var doctorRatingBar = view.FindViewById<RatingBar>(Resource.Id.doctorRatingBar);
                var doctorAddToFavoriteButton = view.FindViewById<ImageView>(Resource.Id.doctorAddToFavoriteButton);
                doctorFIOtextView.Text = String.Empty;
                specialityTextView.Text = String.Empty;
                responcesCountTextView.Text = "0";
            
                // UrlImageViewHelper loads the image asynchronously; the rounded doctor
                // placeholder shows in the ImageView while it loads.
                UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable(
                    doctorImageViewImg,
                    null,
                    selectedDoctor.ExpertImageUrl,
                    CoreStaticData.GetPlaceholderNoAvatarDrawable(context),
                    CoreStaticData.ImageLoadedCallbackInstance);

                doctorRatingBar.Rating = selectedDoctor.ExpertRating;
                doctorFIOtextView.Text = selectedDoctor.Name;
                specialityTextView.Text = selectedDoctor.SpecialityNames;
                responcesCountTextView.Text = selectedDoctor.ExpertResponsesCount.ToString();

                Drawable favoriteRed = context.Resources.GetDrawable(Resource.Drawable.favorite);
                Drawable favoriteGray = context.Resources.GetDrawable(Resource.Drawable.favorite_empty);

                // Only the value 1 marks a favorite; 0 or any other number shows the empty icon.
                if (selectedDoctor.InFavorites == 1)
                {
                    doctorAddToFavoriteButton.SetImageDrawable(favoriteRed);
                }
                else
                {
                    doctorAddToFavoriteButton.SetImageDrawable(favoriteGray);
                }

                // Login state and InFavorites are read when the user taps, so logging in after the
                // row was bound still works. A tap flips both the icon and the model's
                // InFavorites, so the next tap does the reverse; no result of the manager call is
                // checked before the icon changes.
                doctorAddToFavoriteButton.Click += (sender, e) =>
                {
                    if (TabActivityBase.IsAutorized)
                    {
                        if (selectedDoctor.InFavorites != 1)
                        {
                            ManagerWorkWithFavorites.AddToFavoritesDoctor(selectedDoctor.ExpertId);
                            doctorAddToFavoriteButton.SetImageDrawable(favoriteRed);
                            selectedDoctor.InFavorites = 1;
                        }
                        else
                        {
                            ManagerWorkWithFavorites.RemoveFromFavoritesDoctor(selectedDoctor.ExpertId);
                            doctorAddToFavoriteButton.SetImageDrawable(favoriteGray);
                            selectedDoctor.InFavorites = 0;
                        }
                    }
                    else
                    {
                        // A user who is not logged in only sees the NeedLogIn toast, and the
                        // favorite state stays unchanged.
                        context.ShowMessage(context.GetString(Resource.String.NeedLogIn));   
                    }
                };
            }

            if (selectedClinic != null)
            {
                // Clinic data goes into the doctor row's own views (the same resource ids), so one
                // row layout serves both kinds of item.
                var clinicImageViewImg = view.FindViewById<ImageView>(Resource.Id.doctorImageViewImg);
                var clinicTitletextView = view.FindViewById<TextView>(Resource.Id.doctorFIOtextView);
                var workingClinicTextView = view.FindViewById<TextView>(Resource.Id.specialityTextView);
                var responcesCountTextView = view.FindViewById<TextView>(Resource.Id.responcesCountTextView);
                var doctorRatingBar = view.FindViewById<RatingBar>(Resource.Id.doctorRatingBar);
                var doctorAddToFavoriteButton = view.FindViewById<ImageView>(Resource.Id.doctorAddToFavoriteButton);

                
                // Clearing matters on this path: the specialty and response count are written only
                // after clinic details are found or loaded, so until then they show empty and "0"
                // rather than values from an earlier bind of this view.
                clinicTitletextView.Text = String.Empty;
                workingClinicTextView.Text = String.Empty;
                responcesCountTextView.Text = "0";
                clinicTitletextView.Text = selectedClinic.ClinicName;

                UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable(
                    clinicImageViewImg,
                    null,
                    selectedClinic.ClinicImageUrl,
                    CoreStaticData.GetPlaceholderNoAvatarDrawable(context),
                    CoreStaticData.ImageLoadedCallbackInstance);

                
                // A clinic that ManagerClinicDetails.GetClinic returns is used directly, with no
                // request; only when it returns null does the code load details from the service.
                var clinic = ManagerClinicDetails.GetClinic(selectedClinic.ClinicId);

               
                if (clinic == null)
                {
                    var managerClinicDetails = new ManagerClinicDetails();
                    var answerCodeService = await managerClinicDetails.LoadData(selectedClinic.ClinicId);

                    // Only HttpStatusCode.Accepted counts as success; any other code leaves the
                    // specialty and count as cleared above.
                    if (answerCodeService == HttpStatusCode.Accepted)
                    {
	                    if (managerClinicDetails.ClinicDetails != null)
	                    {
		                    responcesCountTextView.Text = managerClinicDetails.ClinicDetails.ClinicResponsesCount.ToString();
		                    workingClinicTextView.Text = managerClinicDetails.ClinicDetails.CategoryName;
	                    }
                    }
                }
                else
                {
                    // The rating bar is written only on this path, where GetClinic returned the
                    // clinic.
                    doctorRatingBar.Rating = clinic.ClinicRating;
                    responcesCountTextView.Text = clinic.ClinicResponsesCount.ToString();
                    workingClinicTextView.Text = clinic.CategoryName;
                }

                Drawable favoriteRed = context.Resources.GetDrawable(Resource.Drawable.favorite);
                Drawable favoriteGray = context.Resources.GetDrawable(Resource.Drawable.favorite_empty);

                if (selectedClinic.InFavorites == 1)
                {
                    doctorAddToFavoriteButton.SetImageDrawable(favoriteRed);
                }
                else
                {
                    doctorAddToFavoriteButton.SetImageDrawable(favoriteGray);
                }

                // This is the same tap logic as the doctor branch, but it calls the clinic
                // favorite methods with ClinicId.
                doctorAddToFavoriteButton.Click += (sender, e) =>
                {
                    if (TabActivityBase.IsAutorized)
                    {
                        if (selectedClinic.InFavorites != 1)
                        {
                            ManagerWorkWithFavorites.AddToFavoritesClinic(selectedClinic.ClinicId);
                            doctorAddToFavoriteButton.SetImageDrawable(favoriteRed);
                            selectedClinic.InFavorites = 1;
                        }
                        else
                        {
                            ManagerWorkWithFavorites.RemoveFromFavoritesClinic(selectedClinic.ClinicId);
                            doctorAddToFavoriteButton.SetImageDrawable(favoriteGray);
                            selectedClinic.InFavorites = 0;
                        }
                    }
                    else
                        context.ShowMessage(context.GetString(Resource.String.NeedLogIn));
                };
            }
        }

        /// <summary>
        /// A null doctor returns without touching the view; otherwise the ExpertId is passed to the
        /// int overload, which does the work.
        /// </summary>
        public static void RefreshChatAvabilityStatus(this View view, Activity context, ModelExpert selectedDoctor)
        {
            if (selectedDoctor == null)
            {
                return;
            }
            RefreshChatAvabilityStatus(view, context, selectedDoctor.ExpertId);
        }

        /// <summary>
        /// view and context are used without null checks, so callers must pass both despite the
        /// null defaults.
        /// </summary>
        public static void DrawStateAndFavoriteButton (ModelExpert selectedDoctor, View view = null, Activity context = null)
        {
			TextView doctorLinkTextView = view.FindViewById<TextView>(Resource.Id.doctorLinkTextView);
			ImageView doctorAddToFavoriteButton = view.FindViewById<ImageView>(Resource.Id.doctorAddToFavoriteButton);

			Drawable favoriteRed = context.Resources.GetDrawable(Resource.Drawable.favorite);
			Drawable favoriteGray = context.Resources.GetDrawable(Resource.Drawable.favorite_empty);

			RelativeLayout doctorAddToFavorite = view.FindViewById<RelativeLayout>(Resource.Id.favorite_btn_doctor);



			// A null Links leaves the link text as it was, while an empty record list clears it.
			if (selectedDoctor.Links != null)
			{
				var listLink = selectedDoctor.Links.GetRecordList();

				if (listLink.Count != 0)
				{
					// The raw records are converted to ModelLink; only the first link is shown and
					// opened.
					var linkLine = ApiHelper.ToListByType<ModelLink>(listLink);
					var linkurl = linkLine[0].Link.ToString();

					string url;

					if (!string.IsNullOrEmpty(linkurl))
					{
						url = linkLine[0].Link.ToString();
						// A tap opens the first link with ActionView, so Android picks the app
						// that handles the URL. The url is captured here, so later changes to the
						// model do not change the target.
						doctorLinkTextView.Click += (sender, e) =>
							{
								if (!string.IsNullOrEmpty(url))
								{
									var uri = Android.Net.Uri.Parse(url);
									var intent = new Intent(Intent.ActionView, uri);
									context.StartActivity(intent);
								}
							};

						// Worked example: with three links and a first link of 20 characters, the
						// text is its first 16 characters, "..", the LinkOne string and "2"
						// (Records.Count minus the one shown). A link of 15 characters or fewer is
						// shown whole, without the count.
						if (listLink.Count > 1)
						{
							if (linkurl.Length > 15)
							{
								doctorLinkTextView.Text = linkurl.Substring(0, 16) + ".. " + context.GetString(Resource.String.LinkOne) + " " + (selectedDoctor.Links.Records.Count - 1).ToString();
							}
							else
							{
								doctorLinkTextView.Text = linkurl.ToString();
							}
						}
						else
						{
							// With a single link, a text longer than 15 characters is cut to its
							// first 16 characters and gets no dots or count.
							if (linkurl.Length > 15)
							{
								doctorLinkTextView.Text = linkurl.Substring(0, 16);
							}
							else
							{
								doctorLinkTextView.Text = linkurl.ToString();
							}
						}

					}
					else
					{
						doctorLinkTextView.Text = string.Empty;
					}
				}
				else
				{
					doctorLinkTextView.Text = string.Empty;
				}
			}


			// The icon follows the same rule as elsewhere in this class: only InFavorites == 1
			// shows the filled heart.
			if (selectedDoctor.InFavorites != 1)
			{
				doctorAddToFavoriteButton.SetImageDrawable(favoriteGray);
			}
			else
			{
				doctorAddToFavoriteButton.SetImageDrawable(favoriteRed);
			}


			// The handler is attached to the surrounding RelativeLayout, so the whole area is
			// tappable, while only the ImageView inside it changes.
			doctorAddToFavorite.Click += (sender, e) =>
			{
				if (TabActivityBase.IsAutorized)
				{
					if (selectedDoctor.InFavorites != 1)
					{
						ManagerWorkWithFavorites.AddToFavoritesDoctor(selectedDoctor.ExpertId);
						doctorAddToFavoriteButton.SetImageDrawable(favoriteRed);
						selectedDoctor.InFavorites = 1;
					}
					else
					{
						ManagerWorkWithFavorites.RemoveFromFavoritesDoctor(selectedDoctor.ExpertId);
						doctorAddToFavoriteButton.SetImageDrawable(favoriteGray);
						selectedDoctor.InFavorites = 0;
					}
				}
				else
				{
					// With an Activity argument this call resolves to the Activity overload of
					// ShowMessage and shows a short toast.
					ShowMessage(context, context.GetString(Resource.String.NeedLogIn));
				}
			};
		}


		/// <summary>
		/// A null schedule entry returns at once; otherwise its ExpertId is passed to the int
		/// overload.
		/// </summary>
		public static void RefreshChatAvabilityStatus(this View view, Activity context, ModelScheduleDetailed selectedTime)
		{
		    if (selectedTime == null)
		    {
		        return;
		    }
		    RefreshChatAvabilityStatus (view, context, selectedTime.ExpertId);
		}

		public static void RefreshChatAvabilityStatus(this View view, Activity context, int ExpertId)
		{
			// Where is deferred, so rooms is only a query: Any() runs it now, and First() in the
			// tap handler runs it again against the room list as it is at tap time.
			var rooms = ManagerListRoomsDetailed.Instance.ListModelRoomsDetailed.Where(x => x.ExpertId == ExpertId);

			if (rooms.Any())
			{

				var writeDoctorTextView = view.FindViewById<TextView>(Resource.Id.doctorFIOtextView);
				// The right-hand compound drawable (index 2 of left, top, right, bottom) acts as a
				// marker. If it is already set, an earlier call has attached the tap handler, and
				// a second one is not added.
				bool clickable = writeDoctorTextView.GetCompoundDrawables()[2] != null;

				// The chat icon is set on every call where the expert has a room, which also sets
				// the marker checked above.
				writeDoctorTextView.SetCompoundDrawablesWithIntrinsicBounds(null,
					null,
					context.Resources.GetDrawable(Resource.Drawable.chat),
					null);


				if (!clickable)
				{
					writeDoctorTextView.Click += (sender, e) =>
					{
						// ChatActivity gets the id of the expert's first room. The client guid is
						// added only when a user is loaded, so a guest opens the chat with the
						// room id alone.
						var intent = new Intent(context, typeof(Core.ChatActivity));
						intent.PutExtra("chat_room_id", rooms.First().RoomId);
						if (ClientProfileActivity.User != null)
						{
						    intent.PutExtra ("chat_user_guid", ClientProfileActivity.User.ClientId);
						}
						context.StartActivity(intent);
					};
				}
			}
		}

		/// <summary>
		/// Fills the schedule-based header only from the models passed in, with no network call;
		/// nothing is written when selectedTime is null.
		/// </summary>
		public static void FillInfo(this Activity act, ModelScheduleDetailed selectedTime, ModelExpert selectedDoctor)
		{
			if (selectedTime != null)
			{
				var doctorImageViewImg = act.FindViewById<ImageView>(Resource.Id.doctorImageViewImg);
				var doctorFIOtextView = act.FindViewById<TextView>(Resource.Id.doctorFIOtextView);
				var specialityTextView = act.FindViewById<TextView>(Resource.Id.specialityTextView);
				var clinicsTextView = act.FindViewById<TextView>(Resource.Id.clinicsTextView);
				var responcesCountTextView = act.FindViewById<TextView>(Resource.Id.responcesCountTextView);
				var priceTextView = act.FindViewById<TextView>(Resource.Id.priceTextView);
				var experienceTextConst = act.FindViewById<TextView>(Resource.Id.experienceTextConst);

				var doctorRatingBar = act.FindViewById<RatingBar>(Resource.Id.doctorRatingBar);

				// The rating always comes from the schedule entry, whether or not a doctor model
				// is given.
				doctorRatingBar.Rating = selectedTime.ExpertRating;

				UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable(
					doctorImageViewImg,
					null,
					selectedTime.ExpertImageUrl,
					CoreStaticData.PlaceholderDrawable,
					CoreStaticData.ImageLoadedCallbackInstance);

				// Without a doctor model the name is built as last name, a space, first name, for
				// example "Smith John", and the response count view is left as it was.
				if (selectedDoctor == null)
				{
					doctorFIOtextView.Text = selectedTime.ExpertLastName + " " + selectedTime.ExpertFirstName;
					specialityTextView.Text = selectedTime.SpecialityNames;
				}
				else
				{
					doctorFIOtextView.Text = selectedDoctor.Name;
					// The ResponsesCount resource is a format string that receives the count as
					// its single argument.
					responcesCountTextView.Text = string.Format(act.GetString(Resource.String.ResponsesCount), selectedDoctor.ExpertResponsesCount);
					specialityTextView.Text = selectedDoctor.SpecialityNames;
				}
			}
		}

		/// <summary>
		/// Fills the info async.
		/// </summary>
		/// <returns>The info async.</returns>
		/// <param name="act">Act.</param>
		/// <param name="selectedTime">Selected time.</param>
		public async static void FillInfoAsync(this Activity act, ModelScheduleDetailed selectedTime)
        {
            // Values known from the schedule entry are filled before the await, so the header is
            // not blank while the expert details load.
            if (selectedTime != null)
            {
                var doctorImageViewImg = act.FindViewById<ImageView>(Resource.Id.doctorImageViewImg);
                var doctorFIOtextView = act.FindViewById<TextView>(Resource.Id.doctorFIOtextView);
                var specialityTextView = act.FindViewById<TextView>(Resource.Id.specialityTextView);
                var clinicsTextView = act.FindViewById<TextView>(Resource.Id.clinicsTextView);
                var responcesCountTextView = act.FindViewById<TextView>(Resource.Id.responcesCountTextView);
                var priceTextView = act.FindViewById<TextView>(Resource.Id.priceTextView);
	            var experienceTextConst = act.FindViewById<TextView>(Resource.Id.experienceTextConst);
				
                var doctorRatingBar = act.FindViewById<RatingBar>(Resource.Id.doctorRatingBar);

                doctorRatingBar.Rating = selectedTime.ExpertRating;


                doctorFIOtextView.Text = selectedTime.ExpertLastName + " " + selectedTime.ExpertFirstName;
                

                priceTextView.Text = selectedTime.Price;

				// The label text comes from LocalizationHelper and is passed through
				// AddColonExtension before display.
				experienceTextConst.Text = LocalizationExtension.AddColonExtension(LocalizationHelper.Instance.Experience);

                var managerExpertDetails = new ManagerExpertDetails();
                // Only HttpStatusCode.Accepted with non-null details fills the specialty, response
                // count and clinics; any other result leaves those views as they were.
                var answerCodeService = await managerExpertDetails.LoadDataOnly(selectedTime.ExpertId);

                if (answerCodeService == HttpStatusCode.Accepted)
                {
	                if (managerExpertDetails.ExpertDetails != null)
	                {
		                specialityTextView.Text = managerExpertDetails.ExpertDetails.Specialities.ToDoctorSpecialityNames();
		                responcesCountTextView.Text = string.Format(act.GetString(Resource.String.ResponsesCount), managerExpertDetails.ExpertDetails.ExpertResponsesCount);
		                // Clinic names are built from the expert's Clinics records after
		                // converting them to ModelClinicSpecialityIds.
		                clinicsTextView.Text = ApiHelper.ToClinicNames(ApiHelper.ToListByType<ModelClinicSpecialityIds>(managerExpertDetails.ExpertDetails.Clinics.GetRecordList()));
	                }
                }

                // The image request is sent only after the details await completes, so the photo
                // waits for that request.
                UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable(
                    doctorImageViewImg,
                    null,
                    selectedTime.ExpertImageUrl,
                    CoreStaticData.PlaceholderDrawable,
                    CoreStaticData.ImageLoadedCallbackInstance);
            }
        }
        
        /// <summary>
        /// Fills the info async.
        /// </summary>
        /// <returns>The info async.</returns>
        /// <param name="view">View.</param>
        /// <param name="clinic">Клиника.</param>
        /// <param name="context">Контекст.</param>
        public async static void FillInfoAsync(this View view, ModelClinics clinic, Activity context)
        {
            // Text from the clinic model is shown at once, then the awaited details fill the
            // rating and count, then the image loads, and the favorite button is wired last.
            if (clinic != null)
            {
                var clinicImageViewImg = view.FindViewById<ImageView>(Resource.Id.clinicImageViewImg);
                var clinicTitletextView = view.FindViewById<TextView>(Resource.Id.clinicTitletextView);
                var addressClinicTextView = view.FindViewById<TextView>(Resource.Id.addressClinicTextView);
                var workingClinicTextView = view.FindViewById<TextView>(Resource.Id.workingClinicTextView);
                var responcesCountTextView = view.FindViewById<TextView>(Resource.Id.responcesCountTextView);
                var clinicRatingBar = view.FindViewById<RatingBar>(Resource.Id.clinicRatingBar);

                
                // TrimExtension turns null into an empty string, so the TextViews never receive
                // null.
                clinicTitletextView.Text = TrimExtension(clinic.ClinicName);
                addressClinicTextView.Text = TrimExtension(clinic.ClinicAddress);
                workingClinicTextView.Text = TrimExtension(clinic.ClinicWorkTime);

                var managerClinicDetails = new ManagerClinicDetails();
                var answerCodeService = await managerClinicDetails.LoadData(clinic.ClinicId);

                if (answerCodeService == HttpStatusCode.Accepted)
                {

	                if (managerClinicDetails.ClinicDetails != null)
	                {
		                clinicRatingBar.Rating = managerClinicDetails.ClinicDetails.ClinicRating;
		                // This count uses LocalizationHelper's ResponsesCount format, not the
		                // Android string resource used in the doctor methods.
		                responcesCountTextView.Text = string.Format(LocalizationHelper.Instance.ResponsesCount, managerClinicDetails.ClinicDetails.ClinicResponsesCount);
	                }
                }

                UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable(
                    clinicImageViewImg,
                    null,
                    clinic.ClinicImageUrl,
                    CoreStaticData.GetPlaceholderNoAvatarClinicDrawable(context),
                    CoreStaticData.ImageLoadedCallbackInstance);

                // This runs only after the await finishes, so the favorite button has no tap
                // handler until the details request ends, whatever its result.
                ClinicStateAndFavoriteButton(clinic, view, context);               
            }
        }

        /// <summary>
        /// The icon and its text label are kept in step: empty heart with favoriteAdd, filled heart
        /// with favoriteDelete. A tap swaps both and flips InFavorites. view and context must be
        /// non-null.
        /// </summary>
        public static void ClinicStateAndFavoriteButton (ModelClinics selectedClinic, View view = null, Activity context = null)
		{	

			ImageView doctorAddToFavoriteButton = view.FindViewById<ImageView>(Resource.Id.doctorAddToFavoriteButton);
			TextView doctorAddToFavoriteButtonTextView = view.FindViewById<TextView>(Resource.Id.doctorAddToFavoriteButtonTextView);
			Drawable favoriteRed = context.Resources.GetDrawable(Resource.Drawable.favorite);
			Drawable favoriteGray = context.Resources.GetDrawable(Resource.Drawable.favorite_empty);

			RelativeLayout doctorAddToFavorite = view.FindViewById<RelativeLayout>(Resource.Id.favorite_btn_doctor);

			if (selectedClinic.InFavorites != 1)
			{
				doctorAddToFavoriteButton.SetImageDrawable(favoriteGray);
				doctorAddToFavoriteButtonTextView.Text = context.Resources.GetString(Resource.String.favoriteAdd);
			}
			else
			{
				doctorAddToFavoriteButton.SetImageDrawable(favoriteRed);
				doctorAddToFavoriteButtonTextView.Text = context.Resources.GetString(Resource.String.favoriteDelete);
			}
            
			doctorAddToFavorite.Click += (sender, e) =>
			{
				if (TabActivityBase.IsAutorized)
				{
					if (selectedClinic.InFavorites != 1)
					{
						ManagerWorkWithFavorites.AddToFavoritesClinic(selectedClinic.ClinicId);
						doctorAddToFavoriteButton.SetImageDrawable(favoriteRed);
						doctorAddToFavoriteButtonTextView.Text = context.Resources.GetString(Resource.String.favoriteDelete);
						selectedClinic.InFavorites = 1;
					}
					else
					{
						ManagerWorkWithFavorites.RemoveFromFavoritesClinic(selectedClinic.ClinicId);
						doctorAddToFavoriteButton.SetImageDrawable(favoriteGray);
						doctorAddToFavoriteButtonTextView.Text = context.Resources.GetString(Resource.String.favoriteAdd);
						selectedClinic.InFavorites = 0;
					}
				}
				else
					context.ShowMessage(context.GetString(Resource.String.NeedLogIn));
			};
		}
	
        /// <summary>
        /// Works the internet.
        /// </summary>
        /// <returns><c>true</c>There is internet, <c>false<c> otherwise.</returns>
        /// <param name="act">Current Activity.</param>
        /// <param name="nameService">Name service.</param>
        public static bool WorkInternet(this Activity act, string nameService)
        {
            // nameService must name the connectivity service (Context.ConnectivityService),
            // because the result is cast to ConnectivityManager; any other service's object fails
            // the cast.
            var cm = (ConnectivityManager)act.GetSystemService(nameService);
            var activeNetwork = cm.ActiveNetworkInfo;
            // When no network is active, ActiveNetworkInfo is null and the method returns false. A
            // network that exists but is not connected also gives false.
            if (activeNetwork != null &&
                activeNetwork.IsConnected)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the placeholder no photo drawable.
        /// </summary>
        /// <returns>Drawable</returns>
        /// <param name="activity">Activity</param>
        public static Drawable GetPlaceholderNoPhotoDrawable(Activity activity)
        {
            // The placeholder is built on the first call and cached in the static field. Later
            // calls return the same drawable for any Activity, so the Resources of the first
            // caller are the only ones read.
            if (_placeholderNoPhotoDrawable == null)
            {
                var bitmap = BitmapFactory.DecodeResource(activity.Resources, Resource.Drawable.male);
                _placeholderNoPhotoDrawable = new BitmapDrawable(bitmap.GetRoundedImage());
            }
            return _placeholderNoPhotoDrawable;
        }

        /// <summary>
        /// Gets the placeholder no avatar drawable.
        /// </summary>
        /// <returns>Drawable.</returns>
        /// <param name="activity">Activity.</param>
        public static Drawable GetPlaceholderNoAvatarDrawable(Activity activity)
        {
            // Same caching as above, built from the "doctor" resource; the doctor and clinic-row
            // bindings use it as their avatar placeholder.
            if (_placeholderNoAvatarDrawable == null)
            {
                var bitmap = BitmapFactory.DecodeResource(activity.Resources, Resource.Drawable.doctor);
                _placeholderNoAvatarDrawable = new BitmapDrawable(bitmap.GetRoundedImage());
            }
            return _placeholderNoAvatarDrawable;
        }

        /// <summary>
        /// Gets the placeholder no avatar clinic drawable.
        /// </summary>
        /// <returns>Drawable.</returns>
        /// <param name="activity">Activity.</param>
        public static Drawable GetPlaceholderNoAvatarClinicDrawable(Activity activity)
        {
            // Same caching, built from the "clinic_d" resource; FillInfoAsync for clinics uses it.
            if (_placeholderNoAvatarClinicDrawable == null)
            {
                var bitmap = BitmapFactory.DecodeResource(activity.Resources, Resource.Drawable.clinic_d);
                _placeholderNoAvatarClinicDrawable = new BitmapDrawable(bitmap.GetRoundedImage());
            }
            return _placeholderNoAvatarClinicDrawable;
        }

        /// <summary>
        /// Gets the placeholder no photo drawable2x.
        /// </summary>
        /// <returns>Drawable.</returns>
        /// <param name="activity">Activity.</param>
        public static Drawable GetPlaceholderNoPhoto2xDrawable(Activity activity)
        {
            // Same caching, built from the larger "male_big" resource. SetProfileImageForUser uses
            // it outside the navigation drawer and whenever there is no user.
            if (_placeholderNoPhoto2xDrawable == null)
            {
                var bitmap = BitmapFactory.DecodeResource(activity.Resources, Resource.Drawable.male_big);
                _placeholderNoPhoto2xDrawable = new BitmapDrawable(bitmap.GetRoundedImage());
            }
            return _placeholderNoPhoto2xDrawable;
        }

        /// <summary>
        /// Scales the bitmap by smaller side.
        /// </summary>
        /// <returns>The bitmap by smaller side.</returns>
        /// <param name="sourceBitmap">Source bitmap.</param>
        /// <param name="destSmallerSideSize">Dest smaller side size.</param>
        public static BitmapDrawable ScaleBitmapBySmallerSide(BitmapDrawable sourceBitmap, int destSmallerSideSize)
        {
            int destWidth;
            int destHeight;

            // The aspect ratio is kept. For example, 600x800 with a target of 300 becomes 300x400,
            // and 800x600 becomes 400x300. A square source goes to the else branch and ends as
            // 300x300.
            if (sourceBitmap.Bitmap.Width < sourceBitmap.Bitmap.Height)
            {
                // Widht is smaller side
                destWidth = destSmallerSideSize;
                destHeight = Convert.ToInt32(destSmallerSideSize * ((double)sourceBitmap.Bitmap.Height / (double)sourceBitmap.Bitmap.Width));
            }
            else
            {
                // Height is smaller side
                destWidth = Convert.ToInt32(destSmallerSideSize * ((double)sourceBitmap.Bitmap.Width / (double)sourceBitmap.Bitmap.Height));
                destHeight = destSmallerSideSize;
            }

            // A filter value of false scales by nearest neighbour, with no smoothing.
            var scaledBitmap = Bitmap.CreateScaledBitmap(sourceBitmap.Bitmap, destWidth, destHeight, false);


            return new BitmapDrawable(scaledBitmap);
        }


        /// <summary>
        /// Crops the image to square.
        /// </summary>
        /// <returns>The image to square.</returns>
        /// <param name="sourceBitmap">Source bitmap.</param>
        /// <param name="destSideSize">Dest side size.</param>
        public static BitmapDrawable CropImageToSquare(BitmapDrawable sourceBitmap, int destSideSize)
        {
            var x = 0;
            var y = 0;

            // Each side is trimmed evenly only when it is longer than the target. For example,
            // 300x400 with a target of 300 gives x 0 and y 50, so the crop is 300x300. A side
            // already at or under the target is kept whole.
            if (sourceBitmap.Bitmap.Width > destSideSize)
            {
                x = (sourceBitmap.Bitmap.Width - destSideSize) / 2;
            }
            if (sourceBitmap.Bitmap.Height > destSideSize)
            {
                y = ((sourceBitmap.Bitmap.Height - destSideSize) / 2);
            }

            // Width and height are the source sizes minus the margin on both sides. With an odd
            // difference, integer division keeps the extra pixel: a width of 301 gives x 0 and
            // keeps all 301 columns.
            var croppedBitmap = Bitmap.CreateBitmap(
                sourceBitmap.Bitmap,
                x,
                y,
                sourceBitmap.Bitmap.Width - x * 2,
                sourceBitmap.Bitmap.Height - y * 2);

            return new BitmapDrawable(croppedBitmap);
        }

        /// <summary>
        /// Rotates the bitmap.
        /// </summary>
        /// <returns>The bitmap.</returns>
        /// <param name="source">Source.</param>
        /// <param name="angle">Angle.</param>
        public static Bitmap RotateBitmap(Bitmap source, float angle)
        {
            Matrix matrix = new Matrix();
            // Creating a bitmap through the matrix gives the bounding box of the rotated image, so
            // 90 and 270 degrees swap width and height. The filter value of true smooths the
            // result.
            matrix.PostRotate(angle);
            return Bitmap.CreateBitmap(source, 0, 0, source.Width, source.Height, matrix, true);
        }

        /// <summary>
        /// Decodes the sampled bitmap from file.
        /// </summary>
        /// <returns>The sampled bitmap from file.</returns>
        /// <param name="filePath">File path.</param>
        /// <param name="reqWidth">Req width.</param>
        /// <param name="reqHeight">Req height.</param>
        public static Bitmap DecodeSampledBitmapFromFile(string filePath, int reqWidth, int reqHeight)
        {
            BitmapFactory.Options options = new BitmapFactory.Options();
            // With InJustDecodeBounds set, the first decode fills only OutWidth and OutHeight and
            // returns no pixels, which is all CalculateInSampleSize needs.
            options.InJustDecodeBounds = true;
            BitmapFactory.DecodeFile(filePath, options);
            options.InSampleSize = CalculateInSampleSize(options, reqWidth, reqHeight);
            // The flag must be cleared before the second decode; otherwise that decode would again
            // return no bitmap.
            options.InJustDecodeBounds = false;
            return BitmapFactory.DecodeFile(filePath, options);
        }


        /// <summary>
        /// Calculates the in sample size.
        /// </summary>
        /// <returns>The in sample size.</returns>
        /// <param name="options">Options.</param>
        /// <param name="reqWidth">Req width.</param>
        /// <param name="reqHeight">Req height.</param>
        public static int CalculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            int height = options.OutHeight;
            int width = options.OutWidth;
            int inSampleSize = 1;

            // A source that is within the requested size on both sides keeps a sample size of 1.
            // Worked example: 4000x3000 with a request of 300x300 gives halves 2000 and 1500. The
            // sample size doubles while both halves, divided by it, stay above 300: 1, 2, 4, 8,
            // then 1500/8 = 187 stops the loop, so 8 is returned and the image decodes at 500x375.
            if (height > reqHeight || width > reqWidth)
            {
                // Compute the largest inSampleSize value that is a power of 2 and keeps both
                // height and width larger than the requested height and width.
                for (int halfHeight = height / 2, halfWidth = width / 2;
                    ((halfHeight / inSampleSize) > reqHeight) &&
                    ((halfWidth / inSampleSize) > reqWidth);
                    inSampleSize *= 2)
                {
                }
            }
            return inSampleSize;
        }

        /// <summary>
        /// Gets the and prepare bitmap for user profile.
        /// </summary>
        /// <returns>The and prepare bitmap for user profile.</returns>
        /// <param name="context">Context.</param>
        /// <param name="data">Data.</param>
        public static BitmapDrawable GetAndPrepareBitmapForUserProfile(Context context, Android.Net.Uri data)
        {
            // A path that cannot be resolved returns null before any decode.
            var path = GetRealPathFromUri(context, data);

            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            // Content URIs from the two gallery3d providers are refused with a message box and
            // null. The cast requires context to be an Activity on this path.
            if (data.ToString().Contains("content://com.google.android.gallery3d") ||
                data.ToString().Contains("content://com.sec.android.gallery3d"))
            {
                (context as Activity).ShowMessageBox(context.GetString(Resource.String.forgot_password_error_bad_photo), false);
                return null;
            }

            var exif = new ExifInterface(path);
            // A photo without an orientation tag reads as Normal and is not rotated.
            var orientation = exif.GetAttributeInt(ExifInterface.TagOrientation, (int)Android.Media.Orientation.Normal);

            // Worked example: a 4000x3000 photo decodes at sample size 8 to 500x375, and scaling
            // its smaller side to 300 gives 400x300.
            var image = ScaleBitmapBySmallerSide(new BitmapDrawable(DecodeSampledBitmapFromFile(path, 300, 300)), 300);

            Bitmap rotated = image.Bitmap;

            // Only the three plain rotations are handled; Normal, mirrored and transposed values
            // leave the bitmap as decoded.
            switch (orientation)
            {
                case (int)Android.Media.Orientation.Rotate90:
                    rotated = RotateBitmap(image.Bitmap, 90f);
                    break;
                case (int)Android.Media.Orientation.Rotate180:
                    rotated = RotateBitmap(image.Bitmap, 180f);
                    break;
                case (int)Android.Media.Orientation.Rotate270:
                    rotated = RotateBitmap(image.Bitmap, 270f);
                    break;
            }

            // Continuing the example, 400x300 is cropped to 300x300 with x 50. When rotated by 90,
            // 300x400 is cropped to 300x300 with y 50.
            return CropImageToSquare(new BitmapDrawable(rotated), 300);
        }


        /// <summary>
        /// Gets the real path from URI.
        /// </summary>
        /// <returns>The real path from URI.</returns>
        /// <param name="context">Context.</param>
        /// <param name="contentURI">Content URI.</param>
        public static string GetRealPathFromUri(Context context, Android.Net.Uri contentURI)
        {
            // The query asks only for the Data column, which holds a file path for media-store
            // images.
            var cursor = context.ContentResolver.Query(contentURI, new String[] { MediaStore.Images.ImageColumns.Data }, null, null, null);

            // A null cursor falls back to the URI's own path, which suits file URIs.
            if (cursor == null)
            { // Source is Dropbox or other similar local file path
                return contentURI.Path;
            }

            cursor.MoveToFirst();
            var idx = cursor.GetColumnIndex(MediaStore.Images.ImageColumns.Data);

            // When the provider has no Data column, the method returns null, and
            // GetAndPrepareBitmapForUserProfile then returns null as well.
            if (idx == -1)
            {
                return null;
            }

            return cursor.GetString(idx);
        }

        /// <summary>
        /// Sets the profile image for user.
        /// </summary>
        /// <returns>Set the profile image for user.</returns>
        /// <param name="user">User.</param>
        /// <param name="img">Image View.</param>
        /// <param name="activity">Activity.</param>
        /// <param name="isNavigationDrawer">Navigation drawer.</param>
        public static async void SetProfileImageForUser(IClientFamily user, ImageView img, Activity activity, bool isNavigationDrawer = false)
        {
            if (user != null)
            {
                // The navigation drawer gets the small placeholder and other screens get the
                // larger one; either shows until the user's image URL has loaded.
                var placeholderImage = isNavigationDrawer ? GetPlaceholderNoPhotoDrawable(activity) : GetPlaceholderNoPhoto2xDrawable(activity);

                UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable(
                    img,
                    null,
                    user.ClientImageUrl,
                    placeholderImage,
                    CoreStaticData.ImageLoadedCallbackInstance);
            }
            else
            {
                // With no user, the large placeholder is set directly and no download starts.
                img.SetImageDrawable(GetPlaceholderNoPhoto2xDrawable(activity));
            }
        }

        /// <summary>
        /// Shows the MessageNoInternet.
        /// </summary>
        /// <returns>The MessageNoInternet.</returns>
        /// <param name="act">Current Activity.</param>
        public static void ShowMessageNoInternet(this Activity act)
        {
            // The text comes from the NoInternetConnection resource and always uses the long toast
            // duration.
            Toast.MakeText(act, act.GetString(Resource.String.NoInternetConnection), ToastLength.Long).Show();
        }

        /// <summary>
        /// Shows the message.
        /// </summary>
        /// <returns>The message.</returns>
        /// <param name="act">Current Activity.</param>
        /// <param name="message">Text message.</param>
        /// <param name="longtime">Long show.</param>
        public static void ShowMessage(this Activity act, string message, bool longtime = false)
        {
            // The cast selects the Context overload; without it, overload resolution would pick
            // this Activity overload again and call itself.
            ShowMessage((Context)act, message, longtime);
        }

        /// <summary>
        /// Shows the message fail.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="message">Message.</param>
        /// <param name="longtime">If set to <c>true</c> longtime.</param>
        public static void ShowMessageFail(this Activity act, string message, bool longtime = false)
        {
            // A non-empty message is prefixed with the RequestParseError text and a space; null or
            // empty shows the RegError text alone.
            if (!string.IsNullOrEmpty(message))
            {
                ShowMessage(act, act.GetString(Resource.String.RequestParseError) + " " + message, longtime);    
            }
            else
            {
                ShowMessage(act, act.GetString(Resource.String.RegError), longtime);
            }
        }

        public static void ShowMessage(Context context, string message, bool longtime = false)
        {
            // longtime picks ToastLength.Long; the default false gives the short duration.
            var duration = longtime ? ToastLength.Long : ToastLength.Short;
            Toast.MakeText(context, message, duration).Show();
        }

        /// <summary>
        /// Shows the message box.
        /// </summary>
        /// <returns>The message box.</returns>
        /// <param name="act">Current Activity</param>
        /// <param name="message">Text message.</param>
        public static void ShowMessageBox(this Activity act, string message, bool goBack = false)
        {
            // The single button is a negative button labelled "OK". With goBack set, tapping it
            // also calls OnBackPressed, which leaves the screen.
            new AlertDialog.Builder(act).SetNegativeButton("OK", (sender, args) =>
                {
                    if (goBack)
                    {
                        act.OnBackPressed();
                    }
                }).SetMessage(message).Show();
        }

        /// <summary>
        /// Gets the position of current city.
        /// </summary>
        /// <returns>The position of current city.</returns>
        public static int GetPositionOfCurrentCity(bool isMedicalTourism = false)
        {
            // The normal city list and the medical-tourism list are searched separately, each
            // against its own current city, by LocationId.
            if (!isMedicalTourism)
            {
                if (ManagerLocationCity.ListCityLocation != null &&
                    ManagerLocationCity.ListCityLocation.Count > 0 &&
                    ManagerLocationCity.CurrentLocationCity != null)
                {
                    for (int i = 0; i < ManagerLocationCity.ListCityLocation.Count; i++)
                    {
                        if (ManagerLocationCity.CurrentLocationCity.LocationId == ManagerLocationCity.ListCityLocation[i].LocationId)
                        {
                            return i;
                        }
                    }
                }
            }
            else
            {
                if (ManagerLocationCity.ListCityLocationMedicalTourism != null &&
                    ManagerLocationCity.ListCityLocationMedicalTourism.Count > 0 &&
                    ManagerLocationCity.CurrentLocationCitymedicalTourism != null)
                {
                    for (int i = 0; i < ManagerLocationCity.ListCityLocationMedicalTourism.Count; i++)
                    {
                        if (ManagerLocationCity.CurrentLocationCitymedicalTourism.LocationId == ManagerLocationCity.ListCityLocationMedicalTourism[i].LocationId)
                        {
                            return i;
                        }
                    }
                }
            }

            // A null or empty list, a missing current city, or no matching LocationId all return
            // 0, which is the first entry.
            return 0;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="StaticData"/> date start is clear.
        /// </summary>
        /// <value><c>true</c> if date start is clear; otherwise, <c>false</c>.</value>
        public static bool DateStartIsClear { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="StaticData"/> date end is clear.
        /// </summary>
        /// <value><c>true</c> if date end is clear; otherwise, <c>false</c>.</value>
        public static bool DateEndIsClear { get; set; }

        /// <summary>
        /// Repeats the clinic search with parameters (query = doctor surname) after the screen was recreated.
        /// </summary>
        public static async void SearchBeforeBackPress(Activity activity, string query)
        {
            // The surname is stored in the dialog's static field before the search starts;
            // PerformSearchClinic is then awaited with false and true.
            SearchClinicDialog.DoctorSurnameTextField = query;
            await SearchDialog.PerformSearchClinic(activity, false, true);
        }

        public static async Task<bool> IsOnline()
	    {
	        const string HOST = "http://google.com";

            HttpWebRequest webRequest;

	        try
	        {
	            // Any response counts as online. GetResponse throws WebException on a timeout or a
	            // non-success HTTP status, so for example a 404 also returns false.
	            webRequest = (HttpWebRequest) WebRequest.Create(HOST);
	            // The timeout is in milliseconds, so the request can wait up to 30 seconds.
	            webRequest.Timeout = 30000; //30 seconds
	            WebResponse response = webRequest.GetResponse();
	            response.Close();
	            return true;
	        }
	        catch (WebException ex)
	        {
	            return false;
	        }
        }

	    /// <summary>
        /// Config Menu.
        /// </summary>
        /// <param name="act">Current Activity</param>
        /// <param name="lv">Menu Drawers</param>
        public async static void CheckAutorization(this TabActivityBase act, ListView lv)
        {
            // The user counts as logged in only when a stored "Login" value exists,
            // ApiHelper.Token is non-empty, and a client profile is already held or loads with
            // Accepted. Every other case clears IsAutorized and User.
            var tokenFromfile = SettingsDataContext.Sdc["Login"];
            if (tokenFromfile == null)
            {
                TabActivityBase.IsAutorized = false;
                ClientProfileActivity.User = null;
            }
            else
            {
                if (String.IsNullOrEmpty(ApiHelper.Token))
                {
                    TabActivityBase.IsAutorized = false;
                    ClientProfileActivity.User = null;
                }
                else
                {
                    if (ClientProfileActivity.User == null)
                    {
                        // The profile is requested only when no user is held yet, so later calls
                        // for a known user skip the request.
                        var managerClient = new ManagerClient();
                        var answerCodeService = await managerClient.LoadData();
                        if (answerCodeService == HttpStatusCode.Accepted)
                        {
                            if (managerClient.Client != null)
                            {
                                ClientProfileActivity.User = managerClient.Client;

                                //get Family data
                                FamilyManager.FamilyListGet();
                                await new ManagerListRoomsDetailed().LoadRooms();
                                TabActivityBase.IsAutorized = true;
                            }
                            else
                            {
                                TabActivityBase.IsAutorized = false;
                                ClientProfileActivity.User = null;
                            }
                        }
                        else
                        {
                            TabActivityBase.IsAutorized = false;
                            ClientProfileActivity.User = null;
                        }
                    }
                    else
                    {
                        // A user already held is treated as logged in, with no new request.
                        TabActivityBase.IsAutorized = true;
                    }
                }
            }

            // The adapter is built after every branch, including the awaits, so the menu reflects
            // the final login state.
            lv.Adapter = new FlyoutMenuAdapter(act);
        }

        /// <summary>
        /// Trims the extension.
        /// </summary>
        /// <returns>The extension.</returns>
        /// <param name="str">String.</param>
        public static string TrimExtension (this string str)
		{
			// Null and empty both return String.Empty, so callers can assign the result straight
			// to a TextView.
			if (String.IsNullOrEmpty (str)) {
				return String.Empty;
			}
			// Outer whitespace is trimmed, then newline and carriage-return characters, then
			// whitespace again. For example, "  Clinic One\r\n " becomes "Clinic One".
			return str.Trim ().Trim (new [] { '\n' }).Trim (new [] { '\r' }).Trim ();
		}
	}
}
