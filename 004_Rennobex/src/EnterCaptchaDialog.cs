/*
 * Asks for a captcha after failed sign-ins. The dialog shows a captcha image that ManagerCaptcha
 * fetches for the given captcha info. On OK it passes that info and the typed text to the caller's
 * callback. The image loads asynchronously after the view is built, so the text field can be used
 * before the picture appears.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Managers;

namespace Rennobex.Droid
{
    /// <summary>
    /// Ввод каптчи после неудачных попыток входа.
    /// </summary>
    public class EnterCaptchaDialog : DialogFragment
    {
        Activity _context;

        /// <summary>
        /// Identifies the captcha both when fetching its image and in the callback, which receives
        /// it as its first argument.
        /// </summary>
        string _captchaInfo;

        /// <summary>
        /// Called only from the OK button, with the captcha info and the typed text; Cancel just
        /// closes the dialog.
        /// </summary>
        Action<string, string> _captchaEnteredAction;

        EditText _captchaText;

        public EnterCaptchaDialog(Activity activity, string captchaInfo, Action<string, string> captchaEnteredAction)
        {
            _context = activity;
            _captchaInfo = captchaInfo;
            _captchaEnteredAction = captchaEnteredAction;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            View v = _context.LayoutInflater.Inflate(Resource.Layout.EnterCaptchaDialog, null);
            _captchaText = v.FindViewById<EditText>(Resource.Id.editTextCaptcha);
            // Not awaited: the dialog is returned at once, and the image is set when the download
            // ends.
            LoadCaptcha(v.FindViewById<ImageView>(Resource.Id.imageViewCaptcha));

            return new AlertDialog.Builder(_context)
                .SetTitle(_context.GetString(Resource.String.enter_captcha_text_and_press_ok))
                .SetView(v)
                .SetNegativeButton(Resource.String.Cancel, (EventHandler<DialogClickEventArgs>)null)
                .SetPositiveButton(Resource.String.Ok, (sender, e) => _captchaEnteredAction(_captchaInfo, _captchaText.Text))
                .Create();
        }

        private async void LoadCaptcha(ImageView captchaImage)
        {
            var image = await new ManagerCaptcha().CaptchaGet(_captchaInfo);
            // A null or empty response leaves the image view blank instead of decoding zero bytes.
            if (image != null && image.Length > 0)
            {
                captchaImage.SetImageBitmap(BitmapFactory.DecodeByteArray(image, 0, image.Length));
            }
        }
    }
}
