/*
 * Fills a chat list row from a room with the first member's avatar and full name, a service-type
 * line, and the last message with its time. It needs the activity passed in to read localized
 * strings.
 */
using System;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;

namespace Rennobex.Droid.Core
{
	public class MyChatListItemViewHolder : Java.Lang.Object
	{
		private Android.App.Activity _context;

		public MyChatListItemViewHolder (View view, Android.App.Activity context)
		{
			AvatarImageView = view.FindViewById<ImageView> (Resource.Id.chat_avatar_image_view);
			NameTextView = view.FindViewById<TextView> (Resource.Id.chat_name_text_view);
			AboutMemberTextView = view.FindViewById<TextView> (Resource.Id.chat_about_member_text);
			LastMessageTextView = view.FindViewById<TextView> (Resource.Id.chat_last_message_text_view);
			DateTextView = view.FindViewById<TextView> (Resource.Id.chat_date_text_view);
			_context = context;
		}

		public ImageView AvatarImageView { get; private set; }

		public TextView NameTextView { get; private set; }

		public TextView AboutMemberTextView { get; private set; }

		public TextView LastMessageTextView { get; private set; }

		public TextView DateTextView { get; private set; }

		public void PopulateWithData(ModelRoom model)
		{
			var members = model.Members.Records.ToListByType<ModelRoomMembers> ();
			// With one or more members, the first member's image and full name are shown; with
			// none, both are left as they were.
			if (members.Count > 1)
			{
				var firstMember = members [0];
				UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable(AvatarImageView, null, firstMember.ImageUrl, CoreStaticData.PlaceholderDrawable, CoreStaticData.ImageLoadedCallbackInstance);
				NameTextView.Text = firstMember.NameFull;
			}
			else if (members.Count > 0)
			{
				var firstMember = members [0];
				UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable(AvatarImageView, null, firstMember.ImageUrl, CoreStaticData.PlaceholderDrawable, CoreStaticData.ImageLoadedCallbackInstance);
				NameTextView.Text = firstMember.NameFull;
			}

			// Rooms whose option type code is "expert-chat" show a fixed localized service name;
			// others show the room's own option type name after the same label.
			if (model.OptionTypeCode == "expert-chat")
			{
				LastMessageTextView.Text = _context.GetString(Resource.String.service_type) + " " + _context.GetString(Resource.String.chat_with_doctor);	
			}
			else
			{
				LastMessageTextView.Text = _context.GetString(Resource.String.service_type) + " "  + model.OptionTypeName;
			}

			// With no last message, both texts are cleared so a recycled row shows nothing from
			// another room.
			if (!String.IsNullOrEmpty(model.LastMessageText))
			{
				AboutMemberTextView.Text = model.LastMessageText;
				// A time of day 5, month 3, 14:07 becomes "05/03", the localized In string and
				// "14:07", with "/" replaced by the current culture's date separator.
				DateTextView.Text =  model.LastMessageTime.ToString("dd/MM") + " " + _context.GetString(Resource.String.In) + " " + model.LastMessageTime.ToString("HH:mm");
			}
			else
			{
				AboutMemberTextView.Text = String.Empty;
				DateTextView.Text =  String.Empty;
			}
		}
	}
}
