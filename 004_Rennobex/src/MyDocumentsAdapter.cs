/*
 * Feeds storage entries to a list view. GetView takes the entry at each position and binds it
 * through a MyDocumentsAdapterViewHolder kept in the row's Tag, so recycled rows skip inflating
 * and view lookups.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Models.Storage;
using Rennobex.Droid;
using Rennobex.Droid.Core;

public class MyDocumentsAdapter : Rennobex.Droid.CommonBaseAdapter<ModelStorageFile>
{
	public MyDocumentsAdapter(Activity context, List<ModelStorageFile> items) : base(context)
	{
		_context = context;
		_items = items;

		PopulateDataDefault(_items);
	}

	public void PopulateDataDefault(List<ModelStorageFile> lentaList)
	{
		NotifyDataSetChanged();
	}

	public override View GetView(int position, View convertView, ViewGroup parent)
	{
		View view;
		ModelStorageFile currentItem = _items[position];
		MyDocumentsAdapterViewHolder viewHoder = null;

		// A recycled row without a Tag has no holder, so it is treated as new and a fresh row is
		// inflated.
		if (convertView == null || convertView.Tag == null)
		{
			view = _context.LayoutInflater.Inflate(Resource.Layout.my_documents_item, null);
			viewHoder = new MyDocumentsAdapterViewHolder(view, _context);
			view.Tag = viewHoder;
		}
		else
		{
			view = convertView;
			viewHoder = (MyDocumentsAdapterViewHolder)view.Tag;
		}

		if (viewHoder != null)
		{
			viewHoder.PopulateViewHolder(currentItem);
		}

		return view;
	}

	/// <summary>
	/// Carries a loaded item list and a count; Handled starts false for a receiver to set.
	/// </summary>
	public class OnDoctorLoadDataEventArgs : EventArgs
	{
		public OnDoctorLoadDataEventArgs(List<ModelStorageFile> items, int currentCount)
		{
			Items = items;
			CurrentCount = currentCount;
			Handled = false;
		}

		public List<ModelStorageFile> Items { get; private set; }
		public int CurrentCount { get; private set; }
		public bool Handled { get; set; }
	}

	public delegate void OnDoctorLoadDataDelegate(MyDocumentsAdapter sender, OnDoctorLoadDataEventArgs args);
}
