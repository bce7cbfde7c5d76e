/*
 * Binds review items to list rows that show the author, body, short date, rate source and source
 * URL. The constructor either lets an optional delegate fill the adapter's own list, with Handled
 * skipping the default, or adopts the caller's list as the backing store. In the second case,
 * removals made through RemoveItem also change the caller's list. GetView recycles tagged rows and
 * gives each newly inflated row one click handler, which opens that row's current source text as a
 * URI.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Rennobex.Core.BusinessLayer.Contracts;
using System;
using Android.Graphics.Drawables;
using UrlImageViewHelper;
using Android.Views.InputMethods;
using Android.Content;
using Android.Net;

namespace Rennobex.Droid.Core
{
    public class ReviewAdapter : CommonBaseAdapter<IReviewItemExt>
    {
        public delegate void OnReviewAdapterLoadDataDelegate(ReviewAdapter sender, OnReviewAdapterLoadDataEventArgs args);

        public class OnReviewAdapterLoadDataEventArgs : EventArgs
        {
            public OnReviewAdapterLoadDataEventArgs(List<IReviewItemExt> reviewList, List<IReviewItemExt> items)
            {
                ReviewList = reviewList;
                Items = items;

                Handled = false;
            }

            public List<IReviewItemExt> ReviewList                      { get; private set; }

            public List<IReviewItemExt> Items                            { get; private set; }

            public bool Handled { get; set; }
        }

        public ReviewAdapter (Activity context, List<IReviewItemExt> reviewList, OnReviewAdapterLoadDataDelegate loadDelegate = null) : base (context)
        {    
            if (loadDelegate != null)
			{
				OnReviewAdapterLoadDataEventArgs args = new OnReviewAdapterLoadDataEventArgs(reviewList, _items);
				loadDelegate(this, args);
				if(args.Handled)
				{
					NotifyDataSetChanged();
				    return;
				}
			}

            // The list is stored by reference, not copied.
            _items = reviewList;
        }

        public void RemoveItem(IReviewItemExt item)
        {
            // Removes the first element that compares equal; if none matches, the list is
            // unchanged but the refresh still runs.
            _items.Remove(item);
            NotifyDataSetChanged();
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View customView = GetCustomView(position, convertView, parent);
            if (customView != null)
				return customView;
				
            IReviewItemExt item = _items[position];           
            ReviewAdapterViewHolder holder = null;

            // An untagged view has no holder, so it is treated like a missing one and a new row is
            // inflated.
            if (convertView == null || convertView.Tag == null)
            {
                customView = _context.LayoutInflater.Inflate(Resource.Layout.ReviewItemNew, null);
                holder = new ReviewAdapterViewHolder(customView);
                customView.Tag = holder;

                // The handler is attached only when a row is inflated, so a recycled row never
                // collects extra handlers.
                ReviewAdapterViewHolder createdHolder = holder;
                createdHolder.SourcesValueTextView.Click += (sender, e) =>
                {
                    // The text is read at click time, so after recycling the click opens the URL
                    // the row currently shows rather than the one it was created with.
                    string sourceUrl = createdHolder.SourcesValueTextView.Text;
                    if (!string.IsNullOrEmpty(sourceUrl))
                    {
                        var uri = Android.Net.Uri.Parse(sourceUrl);
                        var intent = new Intent(Intent.ActionView, uri);
                        _context.StartActivity(intent);
                    }
                };
            }
            else
            {
                customView = convertView;
                holder = (ReviewAdapterViewHolder)customView.Tag;
            }

            if (holder != null)
            {
                holder.NameTextView.Text = item.Author;
                holder.TextTextView.Text = item.Body;
                // The time of day is dropped, and the date is formatted with the current culture's
                // short pattern.
                holder.DateTextView.Text = item.MessageTime.ToShortDateString();
                holder.EvaluationTextView.Text = item.RateSource;
                holder.SourcesValueTextView.Text = item.SourceUrl;
            }


            return customView;
        }

    }
}
