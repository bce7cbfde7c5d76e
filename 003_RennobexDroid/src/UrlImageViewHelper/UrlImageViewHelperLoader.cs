// Stand-in for the third-party UrlImageViewHelper component: loads an image from a URL into an ImageView, with a cache.
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;

namespace UrlImageViewHelper
{
	public static class UrlImageViewHelper
	{
		private static readonly HttpClient Client = new HttpClient();
		private static readonly Dictionary<string, Bitmap> Cache = new Dictionary<string, Bitmap>();
		/// <summary>
		/// Holds the last URL requested for each ImageView without keeping the view alive; a
		/// finished download is shown only if it still matches this entry.
		/// </summary>
		private static readonly ConditionalWeakTable<ImageView, string> RequestedUrls = new ConditionalWeakTable<ImageView, string>();

		public static void SetUrlDrawable(ImageView imageView, string url)
		{
			SetUrlDrawable(imageView, null, url, null, null);
		}

		public static void SetDefaultDrawable(ImageView imageView)
		{
			imageView.SetImageDrawable(null);
		}

		public static async void SetUrlDrawable(ImageView imageView, Context context, string url, Drawable defaultDrawable, IUrlImageViewCallback callback)
		{
			imageView.SetImageDrawable(defaultDrawable);
			// Remove before Add replaces any earlier URL, because Add throws when the key already
			// exists.
			RequestedUrls.Remove(imageView);
			RequestedUrls.Add(imageView, url);
			// For a null or empty URL the default drawable stays and no callback runs.
			if (string.IsNullOrEmpty(url))
			{
				return;
			}

			Bitmap bitmap;
			bool fromCache = Cache.TryGetValue(url, out bitmap);
			if (!fromCache)
			{
				try
				{
					var bytes = await Client.GetByteArrayAsync(url);
					bitmap = BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length);
				}
				catch (System.Exception)
				{
					// A failed download leaves the default drawable in place and skips the
					// callback.
					return;
				}

				Cache[url] = bitmap;

				string currentUrl;
				// If a newer request was made for the same view, this one is dropped, but its
				// bitmap stays cached.
				if (!RequestedUrls.TryGetValue(imageView, out currentUrl) || currentUrl != url)
				{
					return;
				}
			}

			imageView.SetImageBitmap(bitmap);
			if (callback != null)
			{
				callback.OnLoaded(imageView, bitmap, url, fromCache);
			}
		}
	}
}
