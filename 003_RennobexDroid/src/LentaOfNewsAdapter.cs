/*
 * List adapter for the news feed. It shows the manager's ListModelNews list directly, inflating
 * LentaItem rows and reusing them through a LentaOfNewsAdapterViewHolder stored in each row's Tag.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Droid;
using Rennobex.Droid.Core;
using Rennobex.Core.BusinessLayer.Managers;
using Android.Widget;

public class LentaOfNewsAdapter : CommonBaseAdapter<ModelNewsShort>
{
    private readonly ManagerListNews _ManagerListNews;

    /// <summary>
    /// _items refers to the manager's own list rather than a copy, so items added there appear once
    /// NotifyDataSetChanged runs.
    /// </summary>
    public LentaOfNewsAdapter(Activity context, ManagerListNews me)
        : base(context)
    {
        _context = context;
        _items = me.ListModelNews;
        _ManagerListNews = me;
        PopulateDataDefault(_items);
    }

    /// <summary>
    /// Only asks the list to redraw from _items.
    /// </summary>
    public void PopulateDataDefault(List<ModelNewsShort> lentaList)
    {
        NotifyDataSetChanged();
    }

    public override View GetView(int position, View convertView, ViewGroup parent)
    {
        View view;
        var currentItem = _items[position];
        LentaOfNewsAdapterViewHolder holder = null;

        // A recycled row without a Tag is treated like no row and inflated afresh. A tagged row is
        // assumed to carry this adapter's holder; any other Tag makes the cast throw.
        if ((convertView == null) || (convertView.Tag == null))
        {
            view = _context.LayoutInflater.Inflate(Resource.Layout.LentaItem, null);
            holder = new LentaOfNewsAdapterViewHolder(view, _context);
            view.Tag = holder;
        }
        else
        {
            view = convertView;
            holder = (LentaOfNewsAdapterViewHolder)view.Tag;
        }

        if (holder != null)
        {
            holder.PopulateViewHolder(currentItem, _ManagerListNews);
        }

        return view;
    }

    public delegate void OnDoctorLoadDataDelegate(LentaOfNewsAdapter sender, OnDoctorLoadDataEventArgs args);

    /// <summary>
    /// Carries the manager, the items and a current count, with Handled starting false for a
    /// handler to set.
    /// </summary>
    public class OnDoctorLoadDataEventArgs : System.EventArgs
    {
        public OnDoctorLoadDataEventArgs(ManagerListNews manager, List<ModelNewsShort> items, int currentCount)
        {
            Manager = manager;
            Items = items;
            CurrentCount = currentCount;
            Handled = false;
        }

        public ManagerListNews Manager { get; private set; }
        public List<ModelNewsShort> Items { get; private set; }
        public int CurrentCount { get; private set; }
        public bool Handled { get; set; }
    }
}
