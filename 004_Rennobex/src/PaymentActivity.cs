/*
 * Loads the pay page named by the "PayUrl" extra in a WebView with JavaScript on and watches its
 * navigation. A URL starting with ManagerPayment.PaymentConfirmed or PaymentFailed, or any load
 * error, ends the activity with a message and a matching result.
 */
using Android.App;
using Android.OS;
using Android.Webkit;
using Rennobex.Core.BusinessLayer.Managers;

namespace Rennobex.Droid
{
    /// <summary>
    /// The pay page of a visit (extra "PayUrl"); returns Result.Ok only when the page ends at ManagerPayment.PaymentConfirmed.
    /// </summary>
    [Activity(Theme = "@style/ThemeWhiteSupport")]
    public class PaymentActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Payment);
            // Set before loading, so leaving the page any other way, such as with back, reports
            // Canceled.
            SetResult(Result.Canceled);

            var webView = FindViewById<WebView>(Resource.Id.webView);
            webView.Settings.JavaScriptEnabled = true;
            webView.SetWebViewClient(new PaymentWebViewClient(this));
            webView.LoadUrl(Intent.GetStringExtra("PayUrl"));
        }

        private void Complete(bool isPaid)
        {
            StaticData.ShowMessage(this, GetString(isPaid ? Resource.String.payment_success : Resource.String.payment_failed), true);
            SetResult(isPaid ? Result.Ok : Result.Canceled);
            Finish();
        }

        private class PaymentWebViewClient : WebViewClient
        {
            private readonly PaymentActivity _owner;

            public PaymentWebViewClient(PaymentActivity owner)
            {
                _owner = owner;
            }

            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                // These are prefix checks, so query strings after the confirmed or failed URL
                // still match; returning true keeps the WebView from loading that URL.
                if (url.StartsWith(ManagerPayment.PaymentConfirmed))
                {
                    _owner.Complete(true);
                    return true;
                }

                if (url.StartsWith(ManagerPayment.PaymentFailed))
                {
                    _owner.Complete(false);
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Any load error ends the payment as failed.
            /// </summary>
            public override void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
            {
                _owner.Complete(false);
            }
        }
    }
}
