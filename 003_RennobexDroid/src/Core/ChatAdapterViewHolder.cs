/*
 * Keeps the four text views of a chat message row, found once, in the row's Tag so ChatAdapter can
 * refill recycled rows. ChatAdapter calls PopulateViewHolder and then ApplyCustomDesign for each
 * message row. The first writes the sender's first name, time, body and attachment names, and
 * hides the body or attachment view when there is nothing to show. The second applies colours and
 * icons from the design holder.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Droid;
using Android.Graphics.Drawables;

namespace Rennobex.Droid.Core
{
	public sealed class ChatAdapterViewHolder 
		: Java.Lang.Object
		, ICommonViewHolderPopulate<ModelMessage, ManagerMessage>
		, ICommonViewHolderDataSource<ModelMessage>
	{
		public ChatAdapterViewHolder(View view)
		{
			NameTextView = view.FindViewById<TextView> (Resource.Id.text_view_name);
			TimeTextView = view.FindViewById<TextView> (Resource.Id.text_view_message_date);
			MessageTextView = view.FindViewById<TextView> (Resource.Id.text_view_message);
			FileInfoTextView = view.FindViewById<TextView> (Resource.Id.text_view_filename);
		}

		public TextView NameTextView { get; private set; }
		public TextView TimeTextView { get; private set; }
		public TextView MessageTextView { get; private set; }
		public TextView FileInfoTextView { get; private set; }

		public ModelMessage DataSourceItem { get; set; }

		#region ICommonViewHolderPopulate

		public void PopulateViewHolder(ModelMessage item, ManagerMessage manager)
		{
			DataSourceItem = item;

			NameTextView.Text = item.ClientFromFirstName;
			TimeTextView.Text = item.ShowTime;
			// A body made only of whitespace counts as empty and hides the text view.
			if (!string.IsNullOrEmpty (item.Body.Trim()))
			{
				MessageTextView.Text = item.Body;
				MessageTextView.Visibility = ViewStates.Visible;
			}
			else
			{
				MessageTextView.Visibility = ViewStates.Gone;
			}
			// Attachment names are joined with a comma and a space, so files a.pdf and b.jpg show
			// as "a.pdf, b.jpg". The else branch clears the text so a recycled row does not keep
			// older names.
			if (item.Attachments != null && item.Attachments.Records.Count > 0)
			{
				var records = item.Attachments.Records.ToListByType<ModelMessageFile> ();

				FileInfoTextView.Text = string.Join(", ", records.Select((x) => x.Name));
				FileInfoTextView.Visibility = ViewStates.Visible;
			}
			else
			{
				FileInfoTextView.Text = string.Empty;
				FileInfoTextView.Visibility = ViewStates.Gone;
			}
		}

		#endregion

		public void ApplyCustomDesign(View view, ChatActivity.ChatActivityDesignHolder designHolder, bool isMyMessage)
		{
			if (designHolder == null)
			{
				return;
			}
			// Only other participants' rows get a replaced background; the current user's rows
			// keep the background from their own layout.
			if (!isMyMessage)
			{
				view.Background = designHolder.ChatMessageOtherDrawable;
			}
			FileInfoTextView.SetTextColor(designHolder.ChatFileTextColor);
			FileInfoTextView.SetCompoundDrawables(designHolder.MessageAttachementIconDrawable, null, null, null);
		}
	}
}
