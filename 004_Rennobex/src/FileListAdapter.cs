/*
 * Shows a list of attachment models as rows, inflating one row layout for each new view and
 * reusing recycled views through a holder kept in the view's Tag. The constructor stores the
 * activity and list, then asks the list to redraw. GetView picks the item by position and has the
 * holder fill the row. Nested event arguments and a delegate carry a list of items and a current
 * count.
 */
using Android.App;
using Android.Views;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.BusinessLayer.Models.Storage;
using Rennobex.Droid;
using Rennobex.Droid.Core;
using System;
using System.Collections.Generic;
using Resource = Rennobex.Droid.Resource;

public class FileListAdapter : CommonBaseAdapter<ModelAttachments>
{
	public FileListAdapter(Activity context, List<ModelAttachments> items) : base(context)
	{
		_context = context;
		_items = items;
		PopulateDataDefault(_items);
	}

	public void PopulateDataDefault(List<ModelAttachments> lentaList)
	{
		NotifyDataSetChanged();
	}

	public override View GetView(int position, View convertView, ViewGroup parent)
	{
		View view;
		// The position must lie within the stored list, or indexing throws.
		var item = _items[position];

		FileListAdapterViewHolder holder = null;

		// A recycled view without a Tag is treated as new, so the cast below only runs on views
		// that already carry a holder.
		if (convertView == null || convertView.Tag == null)
		{
			view = _context.LayoutInflater.Inflate(Resource.Layout.TemplateHistoryDocumentDetailsSingleRow, null);

			holder = new FileListAdapterViewHolder(view, _context);

			view.Tag = holder;
		}
		else
		{
			view = convertView;
			holder = (FileListAdapterViewHolder)view.Tag;
		}

		if (holder != null)
		{
			holder.PopulateViewHolder(item);
		}

		return view;
	}

	public class OnDoctorLoadDataEventArgs : EventArgs
	{
		public OnDoctorLoadDataEventArgs(List<ModelAttachments> items, int currentCount)
		{
			Items = items;
			CurrentCount = currentCount;
			Handled = false;
		}

		public List<ModelAttachments> Items { get; private set; }

		public int CurrentCount { get; private set; }

		public bool Handled { get; set; }
	}

	public delegate void OnDoctorLoadDataDelegate(FileListAdapter sender, OnDoctorLoadDataEventArgs args);
}
