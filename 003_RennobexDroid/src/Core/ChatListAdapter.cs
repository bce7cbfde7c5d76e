/*
 * Binds detailed room summaries to chat_list_item rows. GetView first lets the base class's
 * GetCustomView supply the row. Only when that returns null does it take the holder from a
 * recycled row's Tag, or inflate a new row and store a fresh holder in its Tag, and then fill the
 * holder from the item.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Rennobex.Core.BusinessLayer.Models;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Rennobex.Droid.Core
{
	public class ChatListAdapter : CommonBaseAdapter<ModelRoomDetailed>
	{
		public ChatListAdapter (Activity context, List<ModelRoomDetailed> items)
			: base(context)
		{
	        _items = items;
		}

		#region implemented abstract members of BaseAdapter
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var v = GetCustomView (position, convertView, parent);
			if (v != null)
			{
				return v;
			}

			ChatListItemViewHolder holder = null;
			var item = _items[position];

			if (convertView != null)
			{
				v = convertView;
				holder = (ChatListItemViewHolder) v.Tag;
			} 
			else
			{
				v = _context.LayoutInflater.Inflate(Resource.Layout.chat_list_item, null); 

				holder = new ChatListItemViewHolder (v);
				v.Tag = holder;
			}

			holder.PopulateWithData (item);

	        return v;
		}
		#endregion
	}
}
