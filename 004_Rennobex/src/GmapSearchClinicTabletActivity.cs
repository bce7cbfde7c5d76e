/*
 * Shows clinic search results for tablets in a grid, with a model fragment found by tag that keeps
 * the filled adapter so a recreated Activity can reuse it. OnCreate wires the views, finds or adds
 * that fragment, and either rebinds its adapter or calls LoadClinics, which queries the clinic
 * manager held on SearchDialog and builds a ClinicSearchAdapter from its data. Each new adapter's
 * OnUpdateView and the static FillMapTabletAction both lead to FillMapClinics, so the map markers
 * follow the list. Searches started from the button report back through the ISearchResultPresenter
 * methods, which rebuild the adapter from the same shared manager or switch between the progress,
 * grid and empty-message views.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;

namespace Rennobex.Droid
{
    [Activity(Theme = "@style/ThemeWhiteSupport")]
	public class GmapSearchClinicTabletActivity: GmapSearchClinicActivityBase, ISearchResultPresenter
    {
        // This Model holds on to the results of the asynchronous loading of the clinics,
        // so the adapter that was already filled can be reused when the Activity is
        // recreated.
        private class GmapSearchClinicTabletModelFragment: BaseModelFragment
        {
            /// <summary>
            /// Stays null until a load returns records; OnCreate uses null to decide between
            /// loading from the server and rebinding the cached adapter.
            /// </summary>
            public ClinicSearchAdapter Adapter {get;set;}

            /// <summary>
            /// The same tag is used to look up an existing model fragment and to add a new one, so
            /// both uses must match.
            /// </summary>
            public static String SearchTag = "MODEL_HOLDER_FRAGMENT";
        }

        private GridView _gridView;
        private ProgressBar _progress;
        private View _emptyListMessage;
        private TextView _emptyListMessageText;
        private ImageView _emptyListMessageImage;

        private float _latitude;
        private float _longitude;

        private GmapSearchClinicTabletModelFragment _model;
        /// <summary>
        /// Set and cleared around a synchronous call, so it only blocks clicks that arrive while
        /// that call is still running.
        /// </summary>
        private bool _isSearching;

        /// <summary>
        /// Assigned at the end of OnCreate, so it always points at the most recently created
        /// instance's FillMapClinics.
        /// </summary>
        public static Action FillMapTabletAction {get;set;}

        public override void SetContentLayout()
        {
            SetContentView(Resource.Layout.GmapSearchClinicResultLayout);
        }

        public override void OnBackPressed()
        {
            // When hosted in the tab activity, back first pops its navigation stack; the default
            // behaviour runs only when there is no such parent or the stack is empty.
            var tabClinicsAndMapActivity = Parent as TabClinicsAndMapActivity;
            if (tabClinicsAndMapActivity != null && tabClinicsAndMapActivity.NavigationStackTabs.Count > 0)
            {
                tabClinicsAndMapActivity.GoBack();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Button buttonSearch = FindViewById<Button>(Resource.Id.buttonSearch);
            buttonSearch.Click += ButtonSearch_Click;

            _gridView = FindViewById<GridView>(Resource.Id.GridView1);
            _gridView.ItemClick += gvItemClick;

            _progress = FindViewById<ProgressBar>(Resource.Id.progressBarClinics);

            _emptyListMessage = FindViewById<View>(Resource.Id.emptyListMessage);

            _emptyListMessageText = FindViewById<TextView>(Resource.Id.emptyListMessageText);
            _emptyListMessageText.Text = GetString(Resource.String.clinic_message_no_clinic);

            _emptyListMessageImage = FindViewById<ImageView>(Resource.Id.emptyListImage);
            _emptyListMessageImage.SetImageResource(Resource.Drawable.BG_SAD);

            // Returns the fragment left by a previous instance of this Activity, or null on first
            // creation.
            _model = SupportFragmentManager
                .FindFragmentByTag(GmapSearchClinicTabletModelFragment.SearchTag) as GmapSearchClinicTabletModelFragment;
			if(_model == null)
			{
				_model = new GmapSearchClinicTabletModelFragment();
				SupportFragmentManager.BeginTransaction()
					.Add(_model, GmapSearchClinicTabletModelFragment.SearchTag)
						.Commit();
				// Runs the add immediately, so the fragment is attached before its adapter is
				// checked below.
				SupportFragmentManager.ExecutePendingTransactions();
			}
			else
			{
				//three cick case hadle
				if (SearchDialog.SearchType == (int)SearchTypeEnum.Category)
				{
					// A category search drops the cached adapter, which forces LoadClinics further
					// down.
					_model.Adapter = null;
				}
				//search and back case hadle
				if (SearchDialog.SearchType == (int)SearchTypeEnum.WithParameters)
				{
					// Re-runs the search with the previous adapter's Q, or with an empty string
					// when no adapter was cached.
					StaticData.SearchBeforeBackPress(this, _model.Adapter == null ? string.Empty : _model.Adapter.Q);
				}
			}

			if (_model.Adapter == null)
			{
				LoadClinics();
			}
			else
			{
				_progress.Visibility = ViewStates.Gone;
				_gridView.Adapter = _model.Adapter;
				FillMapClinics();
			}

            FillMapTabletAction = FillMapClinics;
		}

        private async void LoadClinics()
        {
            ShowProgress();
			
            // A fresh manager replaces the shared one on every load; ReLoadClinics later reads
            // this same static field.
            SearchDialog.ClinicDataManager = new Rennobex.Core.BusinessLayer.Managers.ManagerClinicSearch();

            // The code after this await updates views, so it depends on resuming on the UI thread.
            var httpStatus = await SearchDialog.ClinicDataManager.ClinicSearch(
                SearchClinicDialog.DateStart,
                SearchClinicDialog.DateEnd,
                0,
                24,
                0,
                50,
                0,
                10000,
                false,
                SearchClinicDialog.DoctorSurnameTextField,
                string.Empty,
                SearchClinicDialog.SpecialityListId,
                SearchClinicDialog.ClinicsListId,
                0,
                0,
                SearchDialog.LocationId,
                SearchClinicDialog.ServicesListId,
                null,
                true,
                true
            );

            // Only Accepted counts as success; every other status, OK included, takes the
            // no-internet branch.
            if (httpStatus == System.Net.HttpStatusCode.Accepted)
            {
                // With zero records, _model.Adapter stays null, so the next OnCreate loads again
                // instead of reusing a cache.
                if (SearchDialog.ClinicDataManager.Data.Records.Count == 0)
                {
                    StaticData.ShowMessage(this, GetString(Resource.String.clinic_message_no_clinic), true);
                }
                else
                {
                    _model.Adapter = new ClinicSearchAdapter(this, SearchDialog.ClinicDataManager, false);
                    // Keeps the markers in step with whatever the adapter shows after it updates.
                    _model.Adapter.OnUpdateView += (o, e) => FillMapClinics();
					_gridView.Adapter = _model.Adapter;
                    FillMapClinics();
                }
            }
            else
            {
                StaticData.ShowMessageNoInternet(this);
                ShowNetworkUnavailableMessage();
            }

            // Runs on every path; it only hides the progress bar and shows the grid, so an empty
            // message shown just before stays visible.
            HideProgress();
        }

        public override void FillMapWithMarkers()
        {
            FillMapClinics();
        }

        private void ButtonSearch_Click(object sender, EventArgs e)
        {
            if (!_isSearching)
            {
                _isSearching = true;
                SearchDialog.PerformSimpleSearchClinic(this, false);
                _isSearching = false;
            }
        }

        protected void gvItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Ignores taps before a load or on an empty list; e.Position indexes Items directly.
            if (_model.Adapter == null || _model.Adapter.Items.Count == 0)
            {
                return;
            }
            var clinic = ApiHelper.ConvertToModelClinics(_model.Adapter.Items[e.Position]);
			var selectedClinic = clinic;
			// The selected clinic is handed over through static properties, so both must be set
			// before StartActivity.
			ReviewActivity.ItemForStart = selectedClinic;
			TabClinicDetailsActivity.Clinic = selectedClinic;
			StartActivity(typeof(TabClinicDetailsActivity));
        }

        protected void gvItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            if (_model.Adapter == null)
            {
                return;
            }
        }

        public void ReLoadClinics()
        {
            // Unlike LoadClinics, this does not check the record count and binds whatever data the
            // shared manager holds.
            _model.Adapter = new ClinicSearchAdapter(this, SearchDialog.ClinicDataManager, false);
            _model.Adapter.OnUpdateView += (o, e) => FillMapClinics();
            _gridView.Adapter = _model.Adapter;
            FillMapClinics();
        }

        #region ISearchResultPresenter impl

        public void PresentSearchResult()
        {
            ReLoadClinics();
        }

        private void ShowProgress()
        {
            // The grid and the message are hidden before the progress bar appears, so only the
            // progress bar is visible while loading.
            HideView(_gridView, true, false);
            HideView(_emptyListMessage, true, true);
            ShowView(_progress, true);
        }
        public void SearchFinished()
        {
            HideProgress();
            HideView(_emptyListMessage, true, true);
        }

        public void NetworkUnavailable()
        {
            // The message appears only when there is nothing cached to show; otherwise the
            // existing results stay on screen.
            if (_model == null || _model.Adapter == null)
            {
                ShowNetworkUnavailableMessage();
            }
            else
            {
                HideProgress();
            }
        }

        #endregion

        private void HideProgress()
        {
            HideView(_progress, true, true);
            ShowView(_gridView, false);
        }

        private void ShowNetworkUnavailableMessage()
        {
            // HideProgress shows the grid first, and the empty message is then shown next to it.
            HideProgress();
            ShowView(_emptyListMessage, false);
        }
    }
}
