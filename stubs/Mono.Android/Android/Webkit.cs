// Stand-in for the Android SDK (Mono.Android): a headless WebView that loads pages over HTTP and follows their redirects and meta refreshes.
using System;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Android.Webkit
{
    public enum ClientError { Unknown = -1, Connect = -6 }

    public class WebSettings : Java.Lang.Object
    {
        /// <summary>
        /// Only stored: no script on a page is ever run in this stub, whatever the value, unlike
        /// Android's WebView, which runs JavaScript when this is true.
        /// </summary>
        public virtual bool JavaScriptEnabled { get; set; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
        public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl) { }
    }

    /// <summary>Nothing is drawn: a page is fetched, its redirects and its meta refresh (at once) are followed through the client.</summary>
    public class WebView : View
    {
        static readonly HttpClient http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        static readonly Regex refresh = new Regex("http-equiv=\"refresh\"[^>]*content=\"\\d+\\s*;\\s*url=([^\"]+)\"", RegexOptions.IgnoreCase);
        WebViewClient client = new WebViewClient();

        public WebView(Context context) : base(context) { }

        public virtual WebSettings Settings { get; } = new WebSettings();
        public virtual string Url { get; private set; }
        /// <summary>The source of the page shown.</summary>
        public string PageSource { get; private set; }

        public virtual void SetWebViewClient(WebViewClient client) => this.client = client ?? new WebViewClient();
        public virtual void LoadUrl(string url) => Load(url, false);

        async void Load(string url, bool fromPage)
        {
            for (var hops = 0; url != null && hops < 20; hops++, fromPage = true)
            {
                if (fromPage && client.ShouldOverrideUrlLoading(this, url)) return;
                Url = url;
                client.OnPageStarted(this, url, null);
                try
                {
                    using var answer = await http.GetAsync(url);
                    if ((int)answer.StatusCode / 100 == 3 && answer.Headers.Location != null)
                    {
                        url = new Uri(new Uri(url), answer.Headers.Location).ToString();
                        continue;
                    }
                    PageSource = await answer.Content.ReadAsStringAsync();
                }
                catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is InvalidOperationException)
                {
                    client.OnReceivedError(this, ClientError.Connect, e.Message, url);
                    return;
                }
                client.OnPageFinished(this, url);
                // A meta refresh is followed at once whatever its delay, unlike a real WebView,
                // which waits the given seconds before loading.
                var m = refresh.Match(PageSource);
                url = m.Success ? new Uri(new Uri(url), WebUtility.HtmlDecode(m.Groups[1].Value)).ToString() : null;
            }
        }
    }
}
