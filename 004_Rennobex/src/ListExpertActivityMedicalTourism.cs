/*
 * Lists the doctors found by the medical tourism search, read from
 * SearchDialog.ExpertDataManager.CurrentResult, and opens a doctor's detail tabs on tap. The list
 * is rebuilt on every resume and when the search finishes or the network is unavailable, while
 * PresentSearchResult leaves it as it is. Back presses go first to the parent
 * TabMedicalTourismActivity's navigation stack.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Rennobex.Droid
{
    /// <summary>
    /// Вкладка "Результаты" медицинского туризма: врачи, найденные поиском (SearchDialog.ExpertDataManager).
    /// </summary>
    [Activity]
    public class ListExpertActivityMedicalTourism : BaseFragmentActivity, ISearchResultPresenter
    {
        private ListView _listView;
        private ProgressBar _progress;
        private View _emptyListMessage;
        /// <summary>
        /// The adapter behind the list, kept to resolve taps; it is null while the empty message is
        /// shown.
        /// </summary>
        private DoctorAdapter _adapter;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.list_only_list_common);

            _listView = FindViewById<ListView>(Resource.Id.listView);
            _listView.ItemClick += ListView_ItemClick;

            _progress = FindViewById<ProgressBar>(Resource.Id.progress);
            _emptyListMessage = FindViewById(Resource.Id.empty_list_message);
            FindViewById<TextView>(Resource.Id.txt_encouragement_back).Text = GetString(Resource.String.Medical_NoSearchResult);
            FindViewById<ImageView>(Resource.Id.encouragement_back).SetImageResource(Resource.Drawable.infoIconNone);
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Rebuilding on resume picks up a search that ran while this tab was hidden.
            ReLoadDoctors();
        }

        public override void OnBackPressed()
        {
            var parent = Parent as TabMedicalTourismActivity;
            // While the parent tab host still has screens on its navigation stack, back returns to
            // the previous one instead of closing the activity.
            if (parent != null && parent.NavigationStackTabs.Count > 0)
            {
                parent.GoBack();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        /// <summary>
        /// Показывает врачей последнего поиска.
        /// </summary>
        public void ReLoadDoctors()
        {
            // The progress bar is hidden first on every path, so a reload always ends with either
            // the list or the empty message visible.
            HideView(_progress, true, true);
            var manager = SearchDialog.ExpertDataManager;
            // A missing manager, a null CurrentResult or zero results clear both the adapter field
            // and the list, so ListView_ItemClick then ignores taps.
            if (manager == null || manager.CurrentResult == null || manager.CurrentResult.Count == 0)
            {
                _adapter = null;
                _listView.Adapter = null;
                HideView(_listView, true, true);
                ShowView(_emptyListMessage, false);
                return;
            }

            _adapter = new DoctorAdapter(this, manager, Resource.Drawable.doc_default);
            _listView.Adapter = _adapter;
            HideView(_emptyListMessage, true, true);
            ShowView(_listView, false);
        }

        private void ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (_adapter == null || e.Position >= _adapter.Items.Count)
                return;

            DoctorInfoActivity.SelectedDoctor = _adapter.Items[e.Position];

            var intent = new Intent(this, typeof(TabDoctorDetailsActivity));
            intent.PutExtra("IdDoctor", DoctorInfoActivity.SelectedDoctor.ExpertId);
            StartActivity(intent);
        }

        public void PresentSearchResult()
        {
        }

        /// <summary>
        /// Поиск завершен (с результатом или без): список строится заново.
        /// </summary>
        public void SearchFinished()
        {
            ReLoadDoctors();
        }

        public void NetworkUnavailable()
        {
            // Reloading here replaces the progress bar with whatever the manager still holds,
            // which is the empty message when there is no result.
            ReLoadDoctors();
        }
    }
}
