// Stand-in for the Android SDK (Mono.Android): adapters and adapter views (lists, grids, spinners) with their selection and events.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public interface IAdapter : Android.Runtime.IJavaObject
    {
        int Count { get; }
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter { }
    public interface ISpinnerAdapter : IAdapter { }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        internal event Action DataSetChanged;
        public abstract int Count { get; }
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual bool IsEnabled(int position) => true;
        public virtual int GetItemViewType(int position) => 0;
        public virtual int ViewTypeCount => 1;
        public virtual void NotifyDataSetChanged() => DataSetChanged?.Invoke();
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    /// <summary>Shows each item's text in a TextView.</summary>
    public class ArrayAdapter<T> : BaseAdapter<T>
    {
        readonly Context context;
        readonly IList<T> objects;

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) { this.context = context; this.objects = objects; }

        public override int Count => objects.Count;
        public override T this[int position] => objects[position];
        public override long GetItemId(int position) => position;
        /// <summary>
        /// Ignores the resource id and convertView and builds a fresh TextView on every call,
        /// whereas Android's ArrayAdapter inflates that resource and reuses convertView when given
        /// one.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent) => new TextView(context) { Text = objects[position]?.ToString() };
        /// <summary>
        /// Does nothing here; Android's ArrayAdapter keeps this layout for the drop-down rows.
        /// </summary>
        public virtual void SetDropDownViewResource(int resource) { }
    }

    public enum ChoiceMode { None = 0, Single = 1, Multiple = 2 }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context) { }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        internal abstract IAdapter RawAdapter { get; }
        public virtual int SelectedItemPosition { get; private protected set; } = -1;
        /// <summary>
        /// Every row counts as visible, from 0 to the last index, unlike Android, where these
        /// follow the rows laid out on screen after scrolling.
        /// </summary>
        public virtual int FirstVisiblePosition => 0;
        public virtual int LastVisiblePosition => (RawAdapter?.Count ?? 0) - 1;
        public abstract void SetSelection(int position);

        View Row(int position) => RawAdapter != null && position >= 0 && position < RawAdapter.Count ? RawAdapter.GetView(position, null, this) : null;

        /// <summary>The user taps row N.</summary>
        public virtual bool PerformItemClick(int position)
        {
            if (ItemClick == null) return false;
            ItemClick(this, new ItemClickEventArgs(this, Row(position), position, position));
            return true;
        }

        /// <summary>The user long-presses row N.</summary>
        public bool PerformItemLongClick(int position)
        {
            var e = new ItemLongClickEventArgs(true, this, Row(position), position, position);
            ItemLongClick?.Invoke(this, e);
            return e.Handled;
        }

        private protected void Select(int position)
        {
            if (position == SelectedItemPosition) return;
            SelectedItemPosition = position;
            if (position >= 0) Device.Post(() => ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, Row(position), position, position)));
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemLongClickEventArgs : EventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id) { Handled = handled; Parent = parent; View = view; Position = position; Id = id; }
            public bool Handled { get; set; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context) : base(context) { }
        public abstract T Adapter { get; set; }
        internal override IAdapter RawAdapter => Adapter;
    }

    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        IListAdapter adapter;
        readonly SortedDictionary<int, bool> checkedItems = new SortedDictionary<int, bool>();

        protected AbsListView(Context context) : base(context) { }

        public event EventHandler<ScrollEventArgs> Scroll;
        public virtual ChoiceMode ChoiceMode { get; set; }

        public override IListAdapter Adapter
        {
            get => adapter;
            set { adapter = value; checkedItems.Clear(); }
        }

        public override void SetSelection(int position) => SelectedItemPosition = position;
        /// <summary>
        /// Empty: nothing scrolls and Scroll is never raised, whereas on Android this animates the
        /// list toward the row.
        /// </summary>
        public virtual void SmoothScrollToPosition(int position) { }

        /// <summary>
        /// Records the check even when ChoiceMode is None, unlike Android, which ignores
        /// SetItemChecked in that mode, so CheckedItemCount can count checks there.
        /// </summary>
        public virtual void SetItemChecked(int position, bool value)
        {
            if (ChoiceMode == ChoiceMode.Single && value) checkedItems.Clear();
            checkedItems[position] = value;
        }

        public virtual SparseBooleanArray CheckedItemPositions => ChoiceMode == ChoiceMode.None ? null : new SparseBooleanArray(checkedItems);
        public virtual int CheckedItemCount => checkedItems.Count(kv => kv.Value);
        public virtual int CheckedItemPosition => ChoiceMode == ChoiceMode.Single ? checkedItems.Where(kv => kv.Value).Select(kv => kv.Key).DefaultIfEmpty(-1).First() : -1;

        /// <summary>A tap on a row also checks it in a choice list.</summary>
        public override bool PerformItemClick(int position)
        {
            if (ChoiceMode == ChoiceMode.Single) SetItemChecked(position, true);
            else if (ChoiceMode == ChoiceMode.Multiple) SetItemChecked(position, !(checkedItems.TryGetValue(position, out var c) && c));
            return base.PerformItemClick(position) || ChoiceMode != ChoiceMode.None;
        }

        public class ScrollEventArgs : EventArgs { }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context) { }
        public override IListAdapter Adapter { get => base.Adapter; set => base.Adapter = value; }
        public override void SetSelection(int position) => base.SetSelection(position);
    }

    public class GridView : AbsListView
    {
        public GridView(Context context) : base(context) { }
        public override IListAdapter Adapter { get => base.Adapter; set => base.Adapter = value; }
        public override void SetSelection(int position) => base.SetSelection(position);
    }

    /// <summary>Selects its first item when given an adapter; selection changes raise ItemSelected (posted, as on Android).</summary>
    public class Spinner : AdapterView<ISpinnerAdapter>
    {
        ISpinnerAdapter adapter;
        public Spinner(Context context) : base(context) { }

        public override ISpinnerAdapter Adapter
        {
            get => adapter;
            set { adapter = value; SelectedItemPosition = -1; Select(value != null && value.Count > 0 ? 0 : -1); }
        }

        public override void SetSelection(int position) => Select(position);

        /// <summary>Picking an item from the spinner's list selects it.</summary>
        public override bool PerformItemClick(int position) { Select(position); return true; }
    }
}
