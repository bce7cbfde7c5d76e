/*
 * Doctors tab of a clinic's details: it loads the doctors of TabClinicDetailsActivity.Clinic
 * through ManagerExpert. They appear in a list, or in a grid in the tablet subclass. The open
 * instance registers itself in a static field so that ReloadData can reload it from elsewhere.
 * OnDestroy unregisters it only while it is still the registered one. A tap stores the doctor in
 * DoctorInfoActivity.SelectedDoctor and opens the doctor's detail tabs; back first pops the tab
 * host's navigation stack.
 */
using System.Net;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Managers;

namespace Rennobex.Droid
{
    /// <summary>
    /// Вкладка "Врачи" клиники: врачи выбранной клиники (TabClinicDetailsActivity.Clinic).
    /// </summary>
    [Activity]
    public class ListDoctorsFromClinicActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Открытый список врачей клиники (его перезагружает ReloadData).
        /// </summary>
        private static ListDoctorsFromClinicActivity _current;

        /// <summary>
        /// Typed as the AdapterView base so that the tablet subclass can put a GridView here
        /// instead of a ListView.
        /// </summary>
        protected AdapterView<IListAdapter> _listView;
        private ProgressBar _progress;
        private View _emptyListMessage;
        private DoctorAdapter _adapter;

        /// <summary>
        /// Загружает врачей клиники заново (после смены сортировки в OrderSelectDialog).
        /// </summary>
        public static void ReloadData()
        {
            if (_current != null)
            {
                _current.LoadDoctors();
            }
        }

        /// <summary>
        /// Разметка списка и сам список (_listView).
        /// </summary>
        protected virtual void SetContentLayout()
        {
            SetContentView(Resource.Layout.list_only_list_common);
            _listView = FindViewById<ListView>(Resource.Id.listView);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The layout hook runs first; the progress and empty-message lookups below search
            // whichever layout it set.
            SetContentLayout();
            _listView.ItemClick += ListView_ItemClick;
            _progress = FindViewById<ProgressBar>(Resource.Id.progress);
            _emptyListMessage = FindViewById(Resource.Id.empty_list_message);
            FindViewById<TextView>(Resource.Id.txt_encouragement_back).Text = GetString(Resource.String.Medical_NoSearchResult);
            FindViewById<ImageView>(Resource.Id.encouragement_back).SetImageResource(Resource.Drawable.infoIconNone);

            // Registered before the first load, so a ReloadData call from then on reaches this
            // instance.
            _current = this;
            LoadDoctors();
        }

        protected override void OnDestroy()
        {
            if (_current == this)
            {
                // A newer instance may already be registered; clearing only this instance's own
                // entry keeps that registration.
                _current = null;
            }

            base.OnDestroy();
        }

        public override void OnBackPressed()
        {
            var tabActivity = Parent as TabClinicDetailsActivity;
            if (tabActivity != null && tabActivity.NavigationStackTabs.Count > 0)
            {
                tabActivity.GoBack();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        private async void LoadDoctors()
        {
            var clinic = TabClinicDetailsActivity.Clinic;
            if (clinic == null)
            {
                // With no clinic selected, the screen is left as it is.
                return;
            }

            HideView(_emptyListMessage, true, true);
            ShowView(_progress, true);

            var manager = new ManagerExpert(clinic.ClinicId);
            var status = await manager.LoadData(20, 0);

            HideView(_progress, true, true);
            // Results appear only on Accepted with at least one doctor. For example, Accepted with
            // zero doctors shows the empty message without the network warning, while any other
            // status shows both.
            if (status == HttpStatusCode.Accepted && manager.CurrentResult != null && manager.CurrentResult.Count > 0)
            {
                _adapter = new DoctorAdapter(this, manager, Resource.Drawable.doc_default);
                _listView.Adapter = _adapter;
                ShowView(_listView, false);
                return;
            }

            if (status != HttpStatusCode.Accepted)
            {
                StaticData.ShowMessageNoInternet(this);
            }

            _adapter = null;
            _listView.Adapter = null;
            HideView(_listView, true, true);
            ShowView(_emptyListMessage, false);
        }

        private void ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Ignores taps that arrive after the list was cleared.
            if (_adapter == null || e.Position >= _adapter.Items.Count)
                return;

            // DoctorInfoActivity reads the doctor from this static field, so it is set before the
            // details open; the id also travels as the IdDoctor extra.
            DoctorInfoActivity.SelectedDoctor = _adapter.Items[e.Position];

            var intent = new Intent(this, typeof(TabDoctorDetailsActivity));
            intent.PutExtra("IdDoctor", DoctorInfoActivity.SelectedDoctor.ExpertId);
            StartActivity(intent);
        }
    }

    /// <summary>
    /// Вкладка "Врачи" клиники на планшете: врачи сеткой.
    /// </summary>
    [Activity]
    public class ListDoctorsFromClinicTabletActivity : ListDoctorsFromClinicActivity
    {
        protected override void SetContentLayout()
        {
            SetContentView(Resource.Layout.list_grid_common);
            // Fills the same _listView field, so the base class's click wiring and loading work
            // unchanged.
            _listView = FindViewById<GridView>(Resource.Id.gridView);
        }
    }
}
