/*
 * Caches the photo, header, date and short-lead views of one news feed row and fills them from a
 * ModelNewsShort, keeping that item as DataSourceItem. LentaOfNewsAdapter builds one holder per
 * inflated row and calls PopulateViewHolder each time the row is shown.
 */
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.BusinessLayer.Managers;
using Android.Content;
using Android.App;
using Java.Lang;
using System;

namespace Rennobex.Droid.Core
{
    public class LentaOfNewsAdapterViewHolder : Java.Lang.Object, ICommonViewHolderPopulate<ModelNewsShort, ManagerListNews>, ICommonViewHolderDataSource<ModelNewsShort>
    {
        /// <summary>
        /// The activity is kept so PopulateViewHolder can build the placeholder drawable.
        /// </summary>
        private Activity _context;
        public LentaOfNewsAdapterViewHolder (View view, Android.App.Activity context)
        {
            LentaPhotoImageView = view.FindViewById<ImageView>(Resource.Id.imageViewLentaPhoto);
            LentaHeaderTextView = view.FindViewById<TextView>(Resource.Id.textViewNameLenta);
            LentaDateView = view.FindViewById<TextView>(Resource.Id.textViewLentaDate);
            LentaShortLeadTextView = view.FindViewById<TextView>(Resource.Id.textViewLentaText);
            _context = context;
        }

        public ImageView LentaPhotoImageView { get; private set; }
        public TextView LentaHeaderTextView { get; private set; }
        public TextView LentaDateView { get; private set; }
        public TextView LentaShortLeadTextView { get; private set; }

        public ModelNewsShort DataSourceItem { get; set; }

        /// <summary>
        /// Remembers the item, then starts the photo load with the no-avatar clinic placeholder
        /// shown until the image arrives and no completion callback; the text views are filled
        /// straight from the item's fields.
        /// </summary>
        public void PopulateViewHolder(ModelNewsShort item, ManagerListNews manager)
        {
            DataSourceItem = item;
            UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable(LentaPhotoImageView, null, item.ImageUrl, CoreStaticData.GetPlaceholderNoAvatarClinicDrawable(_context), null);
            LentaHeaderTextView.Text = item.Title;
            LentaDateView.Text = item.Date;
            LentaShortLeadTextView.Text = item.LeadShort;  
        }

    }
}
