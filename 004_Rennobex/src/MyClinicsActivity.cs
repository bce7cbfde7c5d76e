/*
 * Shows the signed-in user's favorite clinics, as a grid on tablets and a list otherwise, and
 * opens a clinic's detail tabs on tap. The clinics are loaded through ManagerClinicSearch on every
 * resume. Without a token, on a failed load or with no favorites, an empty-state message replaces
 * the list.
 */
using System.Net;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.DataAccessLayer;

namespace Rennobex.Droid
{
    /// <summary>
    /// Вкладка "Мои клиники": избранные клиники пользователя.
    /// </summary>
    [Activity]
    public class MyClinicsActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Typed as AdapterView&lt;IListAdapter&gt; so the GridView and ListView branches share one
        /// field and one click handler.
        /// </summary>
        private AdapterView<IListAdapter> _listView;
        private ProgressBar _progress;
        private View _emptyListMessage;
        private TextView _emptyListMessageText;
        private ClinicSearchAdapter _adapter;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            if (HomeScreen.IsTablet)
            {
                SetContentView(Resource.Layout.list_grid_common);
                _listView = FindViewById<GridView>(Resource.Id.gridView);
            }
            else
            {
                SetContentView(Resource.Layout.list_only_list_common);
                _listView = FindViewById<ListView>(Resource.Id.listView);
            }

            _listView.ItemClick += ListView_ItemClick;
            _progress = FindViewById<ProgressBar>(Resource.Id.progress);
            _emptyListMessage = FindViewById(Resource.Id.empty_list_message);
            _emptyListMessageText = FindViewById<TextView>(Resource.Id.txt_encouragement_back);
            FindViewById<ImageView>(Resource.Id.encouragement_back).SetImageResource(Resource.Drawable.star_empty);
        }

        protected override void OnResume()
        {
            base.OnResume();
            LoadClinics();
        }

        public override void OnBackPressed()
        {
            var parent = Parent as TabMyClinicsActivity;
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
        /// Being async void, it lets OnResume start the load without waiting; each resume starts a
        /// new load.
        /// </summary>
        private async void LoadClinics()
        {
            // An empty or null ApiHelper.Token means no signed-in user, so the empty state asks
            // the user to log in and nothing is requested.
            if (string.IsNullOrEmpty(ApiHelper.Token))
            {
                ShowEmpty(GetString(Resource.String.NeedLogIn));
                return;
            }

            HideView(_emptyListMessage, true, true);
            ShowView(_progress, true);

            var manager = new ManagerClinicSearch();
            var status = await manager.LoadFavoritesClinics(1);

            HideView(_progress, true, true);
            // Any status other than Accepted is handled as a connection failure: a no-internet
            // message, then the empty favorites state.
            if (status != HttpStatusCode.Accepted)
            {
                StaticData.ShowMessageNoInternet(this);
                ShowEmpty(GetString(Resource.String.text_empty_state_fav_clinic));
                return;
            }

            _adapter = new ClinicSearchAdapter(this, manager, true);
            // When the adapter's contents change and its count drops to zero, the empty favorites
            // state replaces a blank list.
            _adapter.OnUpdateView += (sender, e) =>
            {
                if (_adapter.Count == 0)
                    ShowEmpty(GetString(Resource.String.text_empty_state_fav_clinic));
            };
            _listView.Adapter = _adapter;
            // A successful load with zero favorites shows the same empty state as the handler
            // above.
            if (_adapter.Count == 0)
            {
                ShowEmpty(GetString(Resource.String.text_empty_state_fav_clinic));
                return;
            }

            ShowView(_listView, false);
        }

        private void ShowEmpty(string message)
        {
            _emptyListMessageText.Text = message;
            HideView(_listView, true, true);
            ShowView(_emptyListMessage, false);
        }

        private void ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (_adapter == null || e.Position >= _adapter.Count)
                return;

            var clinic = _adapter.GetClinic(e.Position);
            // The clinic is handed over through two static fields, one for the review screen and
            // one for the clinic details tabs, before the activity starts.
            ReviewActivity.ItemForStart = clinic;
            TabClinicDetailsActivity.Clinic = clinic;
            StartActivity(typeof(TabClinicDetailsActivity));
        }
    }
}
