namespace Rennobex.Droid
{
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading.Tasks;

    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Views;
    using Android.Widget;

    using Rennobex.Core.BusinessLayer.Managers;
    using Rennobex.Core.BusinessLayer.Models;
    using Rennobex.Core.DataAccessLayer;

    /// <summary>
    /// The news list (tab of TabLentaOfNewsActivity); a tap shows the detailed item.
    /// </summary>
    [Activity]
    public class LentaOfNewsActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Reads the pages of the news site.
        /// </summary>
        private static readonly HttpClient _siteClient = new HttpClient();

        /// <summary>
        /// The loaded news.
        /// </summary>
        private ManagerListNews _managerListNews;

        /// <summary>
        /// The news shown in detail, or null while the list is shown.
        /// </summary>
        private ModelNewsShort _shownItem;

        /// <summary>
        /// The on create.
        /// </summary>
        /// <param name="bundle">
        /// The bundle.
        /// </param>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.ShowList();
        }

        /// <summary>
        /// Back from the detailed item goes to the list.
        /// </summary>
        public override void OnBackPressed()
        {
            if (this._shownItem != null)
            {
                this.ShowList();
                return;
            }

            base.OnBackPressed();
        }

        /// <summary>
        /// Shows the list, loading the news the first time.
        /// </summary>
        private async void ShowList()
        {
            this._shownItem = null;
            // Replacing the content view creates a new list view, so the click handler is added to
            // it again on each call.
            this.SetContentView(Resource.Layout.LentaList);
            var listView = this.FindViewById<ListView>(Resource.Id.lentaListView);
            // The handler reads _managerListNews at click time, not when it is added.
            listView.ItemClick += (sender, e) => this.ShowItem(this._managerListNews.ListModelNews[e.Position]);

            // News loads once per activity instance. Going back from an item reuses it.
            if (this._managerListNews == null)
            {
                this._managerListNews = await LoadNews();
            }

            this.FindViewById<ProgressBar>(Resource.Id.progressBarOnList).Visibility = ViewStates.Gone;
            if (this._managerListNews == null || this._managerListNews.ListModelNews.Count == 0)
            {
                // Clearing this makes the next ShowList load again after a failed or empty load.
                this._managerListNews = null;
                this.FindViewById<TextView>(Resource.Id.empty_list_message_text).Visibility = ViewStates.Visible;
                return;
            }

            listView.Adapter = new LentaOfNewsAdapter(this, this._managerListNews);
        }

        /// <summary>
        /// The news list page of the site names the news pages; ManagerListNews parses them.
        /// </summary>
        /// <returns>
        /// The news, or null when the site can't be read.
        /// </returns>
        private static async Task<ManagerListNews> LoadNews()
        {
            // Only HTTP errors and cancellations, which include HttpClient timeouts, give null.
            // Other exceptions pass to the caller.
            try
            {
                var managerListNews = new ManagerListNews();
                // One request reads the list page, then one request per news page runs in order.
                // Any failure discards everything read so far.
                var newsNamesIds = managerListNews.LoadNewsNamesIds(await _siteClient.GetStringAsync(ApiHelper.ReferenceToSite));
                var newsPages = new List<string>();
                foreach (var newsNameId in newsNamesIds)
                {
                    newsPages.Add(await _siteClient.GetStringAsync(ManagerNews.GetReference(newsNameId)));
                }

                managerListNews.LoadNews(newsPages, newsNamesIds);
                return managerListNews;
            }
            catch (HttpRequestException)
            {
                return null;
            }
            catch (TaskCanceledException)
            {
                return null;
            }
        }

        /// <summary>
        /// Shows one news item in detail.
        /// </summary>
        /// <param name="item">
        /// The news.
        /// </param>
        private void ShowItem(ModelNewsShort item)
        {
            // Set before the view changes, so back returns to the list.
            this._shownItem = item;
            this.SetContentView(Resource.Layout.LentaItemDetailed);
            UrlImageViewHelper.UrlImageViewHelper.SetUrlDrawable(this.FindViewById<ImageView>(Resource.Id.imageViewLentaPhoto), null, item.ImageUrl, CoreStaticData.GetPlaceholderNoAvatarClinicDrawable(this), null);
            this.FindViewById<TextView>(Resource.Id.textViewNameLenta).Text = item.Title;
            this.FindViewById<TextView>(Resource.Id.textViewLentaDate).Text = item.Date;
            this.FindViewById<TextView>(Resource.Id.textViewLentaTextLongLead).Text = item.LeadLong;
            this.FindViewById<TextView>(Resource.Id.textViewLentaTextFirstTwoParagraphs).Text = item.ParagraphOne;
            this.FindViewById<Button>(Resource.Id.buttonGoToSite).Click += (sender, e) =>
                this.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(item.ReferenceToSite)));
        }
    }
}
