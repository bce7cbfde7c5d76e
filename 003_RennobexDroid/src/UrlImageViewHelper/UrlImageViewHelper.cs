/*
 * Callback contract for image loads, reporting the target view, the bitmap, its URL and whether it
 * came from cache.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;

namespace UrlImageViewHelper
{
	public interface IUrlImageViewCallback
	{
		void OnLoaded(ImageView imageView, Bitmap loadedDrawable, string url, bool loadedFromCache);
	}
}
