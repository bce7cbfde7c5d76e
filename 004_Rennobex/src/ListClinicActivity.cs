/*
 * Clinics tab that lists the last clinic search result held in SearchDialog.ClinicDataManager. The
 * list is rebuilt on every resume, and again when the search reports that it finished or that the
 * network is unavailable. It shows an empty message when there is no manager or no results. A tap
 * stores the clinic for the review and details screens before opening TabClinicDetailsActivity.
 * Back first pops the tab host's navigation stack.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Rennobex.Droid
{
    /// <summary>
    /// Вкладка "Клиники": список клиник, найденных поиском клиник (SearchDialog.ClinicDataManager).
    /// </summary>
    [Activity]
    public class ListClinicActivity : BaseFragmentActivity, ISearchResultPresenter
    {
        private ListView _listView;
        private ProgressBar _progress;
        private View _emptyListMessage;
        /// <summary>
        /// Null while the empty message is shown; the click handler checks it before indexing.
        /// </summary>
        private ClinicSearchAdapter _adapter;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ClinicList);

            _listView = FindViewById<ListView>(Resource.Id.clinicListView);
            _listView.ItemClick += ListView_ItemClick;

            _progress = FindViewById<ProgressBar>(Resource.Id.progress);
            _emptyListMessage = FindViewById(Resource.Id.empty_list_message);
            FindViewById<TextView>(Resource.Id.txt_encouragement_back).Text = GetString(Resource.String.clinic_message_no_clinic);
            FindViewById<ImageView>(Resource.Id.encouragement_back).SetImageResource(Resource.Drawable.BG_SAD);
        }

        protected override void OnResume()
        {
            base.OnResume();
            ReLoadClinics();
        }

        public override void OnBackPressed()
        {
            var tpa = Parent as TabClinicsAndMapActivity;
            if (tpa != null && tpa.NavigationStackTabs.Count > 0)
            {
                tpa.GoBack();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        /// <summary>
        /// Показывает результат последнего поиска клиник.
        /// </summary>
        public void ReLoadClinics()
        {
            // The result is already in memory, so the progress bar is hidden before either branch
            // runs.
            HideView(_progress, true, true);
            var manager = SearchDialog.ClinicDataManager;
            // No search run yet, no result list, and an empty result all lead to the same empty
            // state.
            if (manager == null || manager.CurrentResult == null || manager.CurrentResult.Count == 0)
            {
                _adapter = null;
                _listView.Adapter = null;
                HideView(_listView, true, true);
                ShowView(_emptyListMessage, false);
                return;
            }

            _adapter = new ClinicSearchAdapter(this, manager, false);
            _listView.Adapter = _adapter;
            HideView(_emptyListMessage, true, true);
            ShowView(_listView, false);
        }

        private void ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Ignores a tap that arrives after the list was cleared or became shorter.
            if (_adapter == null || e.Position >= _adapter.Count)
                return;

            var clinic = _adapter.GetClinic(e.Position);
            // Both screens read the clinic from static fields, so those fields are set before the
            // activity starts.
            ReviewActivity.ItemForStart = clinic;
            TabClinicDetailsActivity.Clinic = clinic;
            StartActivity(typeof(TabClinicDetailsActivity));
        }

        /// <summary>
        /// Nothing happens here; the list is rebuilt in SearchFinished instead.
        /// </summary>
        public void PresentSearchResult()
        {
        }

        /// <summary>
        /// Поиск завершен (с результатом или без): список строится заново.
        /// </summary>
        public void SearchFinished()
        {
            ReLoadClinics();
        }

        public void NetworkUnavailable()
        {
            // Shows whatever results the manager still holds, or the empty message if it holds
            // none.
            ReLoadClinics();
        }
    }
}
