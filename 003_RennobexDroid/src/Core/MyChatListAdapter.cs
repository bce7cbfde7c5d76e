/*
 * Binds rooms to the same chat_list_item layout used for detailed summaries, with
 * MyChatListItemViewHolder as the holder. GetView defers to the base class's GetCustomView when
 * that returns a row. Otherwise it reuses the holder in a recycled row's Tag, or inflates a row
 * and creates a holder, which gets the activity for reading string resources.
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
	public class MyChatListAdapter : CommonBaseAdapter<ModelRoom>
	{
		public MyChatListAdapter (Activity context, List<ModelRoom> items)
			: base(context)
		{
	        _items = items;
			_context = context;
		}

		#region implemented abstract members of BaseAdapter

		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var v = GetCustomView (position, convertView, parent);
			if (v != null)
			{
				return v;
			}

			MyChatListItemViewHolder holder = null;
			var item = _items[position];

			if (convertView != null)
			{
				v = convertView;
				holder = (MyChatListItemViewHolder) v.Tag;
			} 
			else
			{
				v = _context.LayoutInflater.Inflate(Resource.Layout.chat_list_item, null); 

				holder = new MyChatListItemViewHolder (v, _context);
				v.Tag = holder;
			}

			holder.PopulateWithData (item);

	        return v;
		}
		#endregion
	}
}
