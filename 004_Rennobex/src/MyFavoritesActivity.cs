/*
 * Shows the signed-in user's favorite doctors, in a grid on tablets and a list on phones. The
 * loaded data lives in a model fragment that is added without a view and found again by tag.
 * OnCreate wires the views and subscribes to the model's OnModelLoaded event. OnResume starts a
 * load only when there is no adapter and no load is running, and the event handler switches
 * between the progress bar, the empty-state message and the list. Tapping an item stores the
 * chosen doctor in a static field and opens the doctor details tab activity.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Support.V4.App;
using Android.Views;
using Android.Content;
using Rennobex.Core;
using Rennobex.Droid.Core;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.DataAccessLayer;

namespace Rennobex.Droid
{
    [Activity]
    public class MyFavoritesActivity : BaseFragmentActivity
    {
        /// <summary>
        /// Holds the manager and the adapter for the activity, which looks it up by SearchTag.
        /// </summary>
        private class MyFavoritesModelFragment : BaseModelFragment
        {
            private readonly ManagerExpert _manager = new ManagerExpert();  

            public const string SearchTag = "MY_FAVORITES_FRAGMENT";

            public DoctorAdapter Adapter { get; private set; }
            public bool IsOldVisits { get; set; }

            public async Task LoadData()
            {
                // Returns without raising OnModelLoaded when there is no token or the fragment is
                // detached, so the activity's views stay as they are.
                if (string.IsNullOrEmpty(ApiHelper.Token))
                    return;

                if (Activity == null)
                    return;

                // Set before the await so that OnResume skips a second load while this one is
                // pending.
                IsLoading = true;

                var result = await _manager.LoadFavorites(20, 0);

                // Only Accepted counts as success; any other status is reported as NoConnection.
                if (result == System.Net.HttpStatusCode.Accepted)
                {
                    if (_manager.ListModelFavorites.Any())
                    {
                        // The adapter is built once and reused by later loads.
                        if (Adapter == null)
                        {
                            Adapter = new DoctorAdapter(Activity, _manager, Resource.Drawable.img_eyes, "favorites");                            
                        }
                        OnModelLoadedInvoke(LoadState.Success);
                    }
                    else
                    {
                        // An empty favorites list is reported as Failed, which the activity shows
                        // as the empty-state message.
                        OnModelLoadedInvoke(LoadState.Failed);
                    }
                }
                else
                {
                    OnModelLoadedInvoke(LoadState.NoConnection);
                }

                IsLoading = false;
            }
        }

        protected bool _isOldVisits = false;

        AdapterView<IListAdapter> _adapterView;
        ProgressBar _progress;
        Android.Views.View _emptyListMessage;

        MyFavoritesModelFragment _model;

        /// <summary>
        /// When hosted by the tab activity with a non-empty tab stack, back goes to the previous
        /// tab screen; otherwise the default back runs.
        /// </summary>
        public override void OnBackPressed()
        {
            var parent = Parent as TabMyVisitsAndProfileActivity;
            if (parent != null && parent.NavigationStackTabs.Count > 0)
            {
                parent.GoBack();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Both widgets share the click handler and are kept as one AdapterView, so the rest of
            // the code does not depend on which one is used.
            if (HomeScreen.IsTablet)
            {
                SetContentView(Resource.Layout.ActivityFavoriteDoctorForTabletTab);
                var list = FindViewById<GridView>(Resource.Id.gridFavoriteDoctorsTablet);
                list.ItemClick += list_ItemClick;
                _adapterView = list;
            }
            else
            {
                SetContentView(Resource.Layout.ActivityFavoriteDoctorForPhoneTab);
                var list = FindViewById<ListView>(Resource.Id.listFavoriteDoctorsTablet);
                list.ItemClick += list_ItemClick;
                _adapterView = list;
            }

            _progress = FindViewById<ProgressBar>(Resource.Id.progress);

            _emptyListMessage = FindViewById(Resource.Id.layoutEmptyStateVisitOldNew);
            FindViewById<TextView>(Resource.Id.textViewEmptyState).Text = GetString(Resource.String.text_empty_state_fav_doctor);
            FindViewById<ImageView>(Resource.Id.imageViewEmptyState).SetImageResource(Resource.Drawable.star_empty);
           
            // Reuses the fragment if one is already registered under the tag.
            // ExecutePendingTransactions applies the add immediately instead of later.
            _model = SupportFragmentManager.FindFragmentByTag(MyFavoritesModelFragment.SearchTag) as MyFavoritesModelFragment;
            if (_model == null)
            {
                _model = new MyFavoritesModelFragment();
                SupportFragmentManager.BeginTransaction().Add(_model, MyFavoritesModelFragment.SearchTag).Commit();
                SupportFragmentManager.ExecutePendingTransactions();
                // Only a newly created model gets this value; a model that was found keeps its
                // own.
                _model.IsOldVisits = _isOldVisits;
            }
            _model.OnModelLoaded += Model_OnModelLoaded;
            // A reused model already has its adapter; a new one stays null until a Success load.
            _adapterView.Adapter = _model.Adapter;
        }

        void Model_OnModelLoaded(BaseModelFragment.LoadState state)
        {
            switch (state)
            {
                case BaseModelFragment.LoadState.Success:
                    _adapterView.Adapter = _model.Adapter;
                    HideView(_progress, true, true);
                    HideView(_emptyListMessage, true, true);
                    ShowView(_adapterView, false);
                    break;
                case BaseModelFragment.LoadState.Failed:
                    // The list is not shown here, so it keeps whatever visibility it had before.
                    HideView(_progress, true, true);
                    ShowView(_emptyListMessage, true);
                    break;
                case BaseModelFragment.LoadState.NoConnection:
                    StaticData.ShowMessageNoInternet(this);
                    HideView(_progress, true, true);
                    ShowView(_emptyListMessage, true);
                    break;
            }
        }

        protected async override void OnResume()
        {
            base.OnResume();

            // If a load is already running, its OnModelLoaded event updates the views when it
            // ends. An existing adapter means data is there, so only the progress bar is hidden.
            if (_model.Adapter == null)
            {
                if (!_model.IsLoading)
                {
                    await _model.LoadData();
                }
            }
            else
            {
                _progress.Visibility = ViewStates.Gone;
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (_model != null)
            {
                // Detaches the handler so the model's event no longer refers to this activity.
                _model.OnModelLoaded -= Model_OnModelLoaded;
            }
        }

        async void list_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (_model.Adapter == null)
                return;

            ProgressSpinner.ShowDialog(this);

            // The selected doctor is passed through a static field; the intent carries only its
            // ExpertId under "IdDoctor".
            DoctorInfoActivity.SelectedDoctor = _model.Adapter.Items[e.Position];

            var doctorInfoActivity = new Intent(this, typeof(TabDoctorDetailsActivity));
            doctorInfoActivity.PutExtra("IdDoctor", DoctorInfoActivity.SelectedDoctor.ExpertId);

            ProgressSpinner.HideDialog();

            StartActivity(doctorInfoActivity);
        }
    }
}
