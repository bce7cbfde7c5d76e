/*
 * Keeps the avatar and text views of a chat list row and fills them from a detailed room summary.
 * The avatar is loaded from the member's image URL with a shared placeholder and callback. The row
 * then takes one of two forms, depending on whether the chat is new.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Models;

namespace Rennobex.Droid.Core
{
	public class ChatListItemViewHolder : Java.Lang.Object
	{
		public ChatListItemViewHolder (View view)
		{
			AvatarImageView = view.FindViewById<ImageView> (Resource.Id.chat_avatar_image_view);
			NameTextView = view.FindViewById<TextView> (Resource.Id.chat_name_text_view);
			AboutMemberTextView = view.FindViewById<TextView> (Resource.Id.chat_about_member_text);
			LastMessageTextView = view.FindViewById<TextView> (Resource.Id.chat_last_message_text_view);
			DateTextView = view.FindViewById<TextView> (Resource.Id.chat_date_text_view);
		}

		public ImageView AvatarImageView { get; private set; }

		public TextView NameTextView { get; private set; }

		public TextView AboutMemberTextView { get; private set; }

		public TextView LastMessageTextView { get; private set; }

		public TextView DateTextView { get; private set; }

		public void PopulateWithData(ModelRoomDetailed model)
		{
			UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable(AvatarImageView, null, model.ChatMemeberImageUrl, CoreStaticData.PlaceholderDrawable, CoreStaticData.ImageLoadedCallbackInstance);
			NameTextView.Text = model.ChatMemberName;
			DateTextView.Text = model.ShowLastChatMessageDateTime;
			// A new chat shows its last message in the about-member text and hides the
			// last-message text and the date; other chats do the reverse. Both branches set the
			// visibility of each toggled view, so a recycled row never keeps the previous room's
			// form.
			if (model.IsNewChat)
			{
				AboutMemberTextView.Text = model.LastChatMessage;
				AboutMemberTextView.Visibility = ViewStates.Visible;
				LastMessageTextView.Visibility = ViewStates.Gone;
				DateTextView.Visibility = ViewStates.Gone;
			}
			else
			{
				LastMessageTextView.Text = model.LastChatMessage;
				LastMessageTextView.Visibility = ViewStates.Visible;
				AboutMemberTextView.Visibility = ViewStates.Gone;
				DateTextView.Visibility = ViewStates.Visible;
			}
		}
	}
}
