/*
 * Shows the doctors from the last search in a list and opens a doctor's detail tabs on tap. The
 * list is rebuilt from the shared SearchDialog.ExpertDataManager on create, through the static
 * SetDoctors hook, and on the search callbacks. The options menu is handed to the sibling "Map"
 * tab of the parent TabActivity, so both tabs share one search and sort menu.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Rennobex.Droid
{
    /// <summary>
    /// Вкладка "Врачи": список найденных врачей (SearchDialog.ExpertDataManager).
    /// </summary>
    [Activity(Theme = "@style/ThemeWhiteSupport")]
    public class ListExpertActivity : BaseFragmentActivity, ISearchResultPresenter, IOptionsMenuPreparation
    {
        /// <summary>
        /// The last created instance, set in OnCreate, is the one SetDoctors refreshes; until this
        /// tab is first created it is null and SetDoctors does nothing.
        /// </summary>
        private static ListExpertActivity _instance;
        private ListView _listView;
        private View _emptyListMessage;

        /// <summary>
        /// Показать результат последнего поиска.
        /// </summary>
        public static void SetDoctors()
        {
            if (_instance != null)
            {
                _instance.ReLoadDoctors();
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _instance = this;
            SetContentView(Resource.Layout.list_only_list_common);
            _listView = FindViewById<ListView>(Resource.Id.listView);
            _listView.ItemClick += ListView_ItemClick;
            HideView(FindViewById<ProgressBar>(Resource.Id.progress));
            _emptyListMessage = FindViewById<View>(Resource.Id.empty_list_message);
            FindViewById<TextView>(Resource.Id.txt_encouragement_back).Text = GetString(Resource.String.dialogSearhNoResult);
            ReLoadDoctors();
        }

        public void ReLoadDoctors()
        {
            var manager = SearchDialog.ExpertDataManager;
            // A missing manager, missing data or zero records all clear the adapter and show the
            // empty-result message instead of a list.
            if (manager == null || manager.Data == null || manager.Data.Records.Count == 0)
            {
                _listView.Adapter = null;
                ShowView(_emptyListMessage);
                return;
            }

            HideView(_emptyListMessage);
            _listView.Adapter = new DoctorAdapter(this, manager, Resource.Drawable.clinicclose);
        }

        private void ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var adapter = _listView.Adapter as DoctorAdapter;
            // Ignores a tap when no adapter is set because the list is empty, or when the position
            // lies past the adapter's items.
            if (adapter == null || e.Position >= adapter.Items.Count)
            {
                return;
            }

            var doctor = adapter.Items[e.Position];
            // The chosen doctor reaches the details screen twice: as a static field and as its
            // ExpertId in the "IdDoctor" extra.
            DoctorInfoActivity.SelectedDoctor = doctor;
            var intent = new Intent(this, typeof(TabDoctorDetailsActivity));
            intent.PutExtra("IdDoctor", doctor.ExpertId);
            StartActivity(intent);
        }

        public void PresentSearchResult()
        {
            ReLoadDoctors();
        }

        public void SearchFinished()
        {
            ReLoadDoctors();
        }

        public void NetworkUnavailable()
        {
        }

        /// <summary>
        /// Меню поиска и сортировки - то же, что у вкладки карты.
        /// </summary>
        private IOptionsMenuPreparation MapTab
        {
            // Needs the parent to be a TabActivity hosting an activity under the "Map" id that
            // implements IOptionsMenuPreparation; the three menu methods below call through this
            // and need it non-null.
            get { return ((TabActivity)Parent).LocalActivityManager.GetActivity("Map") as IOptionsMenuPreparation; }
        }

        public void CreateOptionsMenu(IMenu menu)
        {
            MapTab.CreateOptionsMenu(menu);
        }

        public void PrepareOptionsMenu(IMenu menu)
        {
            MapTab.PrepareOptionsMenu(menu);
        }

        public bool OptionsItemSelected(IMenuItem item)
        {
            return MapTab.OptionsItemSelected(item);
        }
    }
}
