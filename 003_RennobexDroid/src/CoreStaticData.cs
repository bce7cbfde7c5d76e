/*
 * Static helpers shared by the screens. They cover alpha fade animations and a transparent
 * placeholder built on first use. A shared image-loaded callback fades in freshly downloaded
 * images. There are thin wrappers over StaticData and extension methods, a two-button dialog and a
 * conversion to Unix milliseconds. ProgressSpinner keeps the loading dialog it last opened in a
 * static field and closes that one before showing a new one.
 */
using System;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

namespace Rennobex.Droid
{
    /// <summary>
    /// Общие помощники экранов Droid.Core: анимации, заглушки картинок, сообщения.
    /// </summary>
    public static class CoreStaticData
    {
        /// <summary>
        /// This one instance is handed to every caller of ImageLoadedCallbackInstance; the callback
        /// class has no fields, so sharing it carries no per-image state.
        /// </summary>
        private static readonly ImageLoadedCallback _imageLoadedCallback = new ImageLoadedCallback();
        private static Drawable _placeholderDrawable;

        /// <summary>
        /// Поиск клиник: карта группирует маркеры.
        /// </summary>
        public static bool IsSearchClinic { get; set; }

        public static Drawable PlaceholderDrawable
        {
            // Decoded from the transparent drawable resource on the first read and kept in the
            // field, so later reads return the same Drawable object.
            get { return _placeholderDrawable ?? (_placeholderDrawable = new BitmapDrawable(BitmapFactory.DecodeResource(Application.Context.Resources, Resource.Drawable.transparent))); }
        }

        public static UrlImageViewHelper.IUrlImageViewCallback ImageLoadedCallbackInstance
        {
            get { return _imageLoadedCallback; }
        }

        public static ObjectAnimator AnimateFadeIn(View view, Action onEnd, int durationMs)
        {
            return Animate(view, 0f, 1f, onEnd, durationMs);
        }

        public static ObjectAnimator AnimateFadeOut(View view, Action onEnd, int durationMs)
        {
            return Animate(view, 1f, 0f, onEnd, durationMs);
        }

        private static ObjectAnimator Animate(View view, float from, float to, Action onEnd, int durationMs)
        {
            // Animates the view's alpha property, looked up by name, from 'from' to 'to': fade in
            // runs 0 to 1 and fade out runs 1 to 0.
            var animator = ObjectAnimator.OfFloat(view, "alpha", from, to);
            animator.SetDuration(durationMs);
            if (onEnd != null)
            {
                // onEnd runs when the animation ends; a null onEnd attaches no handler at all.
                animator.AnimationEnd += (sender, e) => onEnd();
            }

            animator.Start();
            // The animator is returned already started, so the caller can still cancel it or
            // attach more listeners.
            return animator;
        }

        public static Drawable GetPlaceholderNoAvatarDrawable(Activity activity)
        {
            return StaticData.GetPlaceholderNoAvatarDrawable(activity);
        }

        public static Drawable GetPlaceholderNoAvatarClinicDrawable(Activity activity)
        {
            return StaticData.GetPlaceholderNoAvatarClinicDrawable(activity);
        }

        public static Bitmap CoreGetRoundedImage(Bitmap bitmap)
        {
            return bitmap.GetRoundedImage();
        }

        public static void CoreShowMessage(Context context, string message, bool longtime = false)
        {
            StaticData.ShowMessage(context, message, longtime);
        }

        /// <summary>
        /// Вопрос с двумя кнопками; onOk выполняется по первой.
        /// </summary>
        public static void CoreShowMessageBox(Activity activity, string message, int okTextRes, int cancelTextRes, Action onOk)
        {
            // The negative button has a null handler, so pressing it only dismisses the dialog;
            // onOk is invoked directly, so a null onOk throws when the positive button is pressed.
            new AlertDialog.Builder(activity)
                .SetMessage(message)
                .SetPositiveButton(okTextRes, (sender, e) => onOk())
                .SetNegativeButton(cancelTextRes, (EventHandler<DialogClickEventArgs>)null)
                .Show();
        }

        public static string CoreTrimExtension(string text)
        {
            return text.TrimExtension();
        }

        /// <summary>
        /// Миллисекунды от 1970-01-01 UTC (время для CalendarContract).
        /// </summary>
        public static long GetDateTimeMS(DateTime dateTime)
        {
            // ToUniversalTime treats Local and Unspecified values as local time before the
            // conversion; for example, a UTC value one second after the Unix epoch gives 1000.
            return new DateTimeOffset(dateTime.ToUniversalTime()).ToUnixTimeMilliseconds();
        }

        private class ImageLoadedCallback : Java.Lang.Object, UrlImageViewHelper.IUrlImageViewCallback
        {
            public void OnLoaded(ImageView imageView, Bitmap loadedDrawable, string url, bool loadedFromCache)
            {
                // Images served from the cache appear at once; only freshly downloaded ones fade
                // in, over 300 ms.
                if (!loadedFromCache)
                {
                    AnimateFadeIn(imageView, null, 300);
                }
            }
        }
    }

    /// <summary>
    /// Окно ожидания загрузки, одно на приложение.
    /// </summary>
    public static class ProgressSpinner
    {
        private static AlertDialog _dialog;

        public static void ShowDialog(Context context)
        {
            // Closes any dialog this class still holds before creating the new one.
            HideDialog();
            _dialog = new AlertDialog.Builder(context).SetMessage(context.GetString(Resource.String.dialogDataLoading)).Create();
            _dialog.Show();
        }

        public static void HideDialog()
        {
            if (_dialog != null)
            {
                // The field is cleared, so a second HideDialog call does nothing.
                _dialog.Dismiss();
                _dialog = null;
            }
        }
    }
}
