/*
 * Base for list adapters that keep items in a List<T>, created empty by the constructor, and let
 * an OnGetView subscriber supply a row view first. Subclasses call GetCustomView at the top of
 * GetView and build their own row only when it returns null. Item ids are simply positions.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Rennobex.Droid
{
	public abstract class CommonBaseAdapter<T> : BaseAdapter<T>
	{
		public delegate void OnGetViewDelegate(CommonBaseAdapter<T> sender, OnGetViewEventArgs args);

		protected Activity _context;
		protected List<T> _items;

		public event OnGetViewDelegate OnGetView;

		public CommonBaseAdapter(Activity context)
		{
			_context = context;

			this._items = new List<T>();
		}

		public List<T> Items
		{
			get
			{
				return this._items;
			}
		}

		public override int Count
		{
			get
			{
				if (this._items != null)
				{
					return this._items.Count;
				}

				return 0;
			}
		}

		protected View GetCustomView(int position, View convertView, ViewGroup parent)
		{
			if (this.OnGetView != null)
			{
				var eventArgs = new OnGetViewEventArgs(position, convertView, parent);

				this.OnGetView(this, eventArgs);

				if (eventArgs.ResultView != null)
				{
					return eventArgs.ResultView;
				}
			}

			return null;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override T this[int position]
		{
			get
			{
				// A position at or past the end yields default(T) rather than throwing.
				if (this._items == null || this._items.Count <= position)
					return default(T);

				return this._items[position];
			}
		}
	}
}
