/*
 * Turns a list of chat messages into rows for an Android list view, in three kinds: the current
 * user's messages, other participants' messages and date balloons. PopulateWithData copies the
 * messages into the adapter, inserts a DateMessage separator wherever the local date changes
 * between neighbours, then tells the list to refresh. GetItemViewType sorts separators out by
 * their type and messages by comparing the sender id with the current user id. GetView uses that
 * type to pick the layout, reuse a recycled row's Tag holder and fill it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Droid;
using Rennobex.Droid.Core;

public class ChatAdapter
	: CommonBaseAdapter<ModelMessage>
{
	private const int _myMessageView = 0;
	private const int _otherMessageView = 1;
	private const int _dateMessageView = 2;

	private int _currentUserId;
	private ChatActivity.ChatActivityDesignHolder _designHolder;

	public ChatAdapter(Activity context,
		List<ModelMessage> items,
		int currentUserId,
		ChatActivity.ChatActivityDesignHolder designHolder)
		: base(context)
	{
		_context = context;
		_currentUserId = currentUserId;
		_designHolder = designHolder;

		PopulateWithData(items);
	}

   public void PopulateWithData(List<ModelMessage> items)
   {
	   // Example: messages dated Monday, Monday, Tuesday become Monday, Monday, a Tuesday
	   // separator, Tuesday. No separator goes before the first message, and an empty input leaves
	   // the list empty.
	   _items = new List<ModelMessage>(items.Count);
	   for (int i = 0; i < items.Count; i++)
	   {
		   if (i == 0)
		   {
			   _items.Add(items[i]);
			   continue;
		   }

		   if (items[i - 1].LocalTime.Date != items[i].LocalTime.Date)
		   {
			   _items.Add(new DateMessage (items [i].LocalTime.Date));
		   }

		   _items.Add(items[i]);
	   }
	   NotifyDataSetChanged();
   }

	/// <summary>
	/// Must equal the number of distinct values GetItemViewType returns (0, 1 and 2), since the
	/// list keeps a pool of recycled rows for each type.
	/// </summary>
	public override int ViewTypeCount
	{
		get
		{
			return 3;
		}
	}

	public override int GetItemViewType(int position)
	{
		// Separators are checked first so they are never classed by sender id.
		if (_items[position] is DateMessage)
		{
			return _dateMessageView;
		}

		if (_items[position].ClientFromId == _currentUserId)
		{
			return _myMessageView;
		}

		return _otherMessageView;
	}

	#region implemented abstract members of BaseAdapter

	public override View GetView(int position, View convertView, ViewGroup parent)
	{
		View view = null;
		int type = GetItemViewType(position);
		ModelMessage item = _items [position];

		if (type != _dateMessageView)
		{
			ChatAdapterViewHolder holder = null;

			if (convertView == null || convertView.Tag == null)
			{
				if (type == _myMessageView)
				{
					view = _context.LayoutInflater.Inflate(Resource.Layout.chat_message_my, null); 
				}
				else
				{
					view = _context.LayoutInflater.Inflate(Resource.Layout.chat_message_other, null); 
				}
				holder = new ChatAdapterViewHolder (view);
				view.Tag = holder;
			} 
			else
			{
				view = convertView;
				holder = (ChatAdapterViewHolder) view.Tag;
			}
			if (holder != null)
			{
				holder.PopulateViewHolder (item, null);
				holder.ApplyCustomDesign (view, _designHolder, type == _myMessageView);
			}
		}
		else
		{
			ChatAdapterDateViewHolder holder = null;
			if (convertView == null || convertView.Tag == null)
			{
				view = _context.LayoutInflater.Inflate(Resource.Layout.chat_date_balloon, null); 

				holder = new ChatAdapterDateViewHolder (view);
				view.Tag = holder;
			} 
			else
			{
				view = convertView;
				holder = (ChatAdapterDateViewHolder) view.Tag;
			}
			if (holder != null)
			{
				holder.DateTextView.Text = item.ShowDate;
			}
		}

		return view;
	}

	#endregion

	/// <summary>
	/// A separator entry that carries only a date, set as its message time.
	/// </summary>
	public class DateMessage : ModelMessage
	{
		public DateMessage (DateTime date)
		{
			this.MessageTime = date;
		}
	}
}
