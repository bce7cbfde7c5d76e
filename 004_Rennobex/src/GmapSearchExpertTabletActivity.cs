/*
 * Tablet screen that lists doctors in a grid next to a map of the clinics where those doctors
 * work. The doctor adapter is kept in a model fragment found by tag. OnCreate either reattaches
 * that adapter and redraws the markers, or loads the first page of doctors. Searches go through
 * SearchDialog, and the results come back through the ISearchResultPresenter methods;
 * PresentSearchResult rebuilds the adapter and the map. FillMap first awaits the loading of all
 * clinics, then places one marker for each clinic used by any listed doctor. A long press on a
 * doctor selects that doctor's clinic markers and zooms to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Android.App;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Droid.Core;

namespace Rennobex.Droid
{
	[Activity(Theme = "@style/ThemeWhiteSupport")]
	public class GmapSearchExpertTabletActivity : GmapSearchDoctorActivityBase, ISearchResultPresenter
    {
        #region Global Variable(s)

        /// <summary>
        /// Grid of doctors
        /// </summary>
        private GridView _gridView;

        private ProgressBar _progress;

        private View _emptyListMessage;

        private TextView _emptyListMessageText;

        private ImageView _emptyListMessageImage;

        /// <summary>
        /// Last computed map centre. FillMap also treats a positive _latitude as a sign that a
        /// centre already exists before it jumps to the selected doctor.
        /// </summary>
        private float _latitude;

        private float _longitude;

        private GmapSearchExpertTabletModelFragment _model;

        /// <summary>
        /// Static hook, pointed at FillMapWithMarkers at the end of OnCreate, so other code can ask
        /// for a marker refresh. It refers to whichever instance ran OnCreate most recently.
        /// </summary>
        public static Action FillMapTabletAction { get; set; }
        #endregion

        #region Private Fragments Class

        /// <summary>
        /// Keeps the doctor adapter (This class is used to pass data through activity restart)
        /// </summary>
        private class GmapSearchExpertTabletModelFragment : BaseModelFragment
        {
            /// <summary>
            /// The same tag is used to look up an existing model fragment and to add a new one, so
            /// reuse depends on the two matching.
            /// </summary>
            public static string SearchTag = "MODEL_HOLDER_FRAGMENT";

            public GmapSearchExpertTabletModelFragment()
            {
            }

            #region ~~~ Properties ~~~

            public DoctorAdapter Adapter { get; set; }
            #endregion

        }
        #endregion

        #region Private Methods

        public override void SetContentLayout()
        {
            SetContentView(Resource.Layout.gmap_doctor_hospitals);
        }

		/// <summary>
		/// The views must be found before the model check below, because LoadDoctors and the
		/// restore path use _progress and _gridView straight away.
		/// </summary>
		protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var buttonSearch = FindViewById<Button>(Resource.Id.gdh_button_search);
            buttonSearch.Click += ButtonSearch_Click;

            _gridView = FindViewById<GridView>(Resource.Id.gdh_gridview);
            _gridView.ItemClick += gvItemClick;
            _gridView.ItemLongClick += gvItemLongClick;
            _progress = FindViewById<ProgressBar>(Resource.Id.gdh_list_item_progress);

            _emptyListMessage = FindViewById<View>(Resource.Id.tdl_empty_list_message);
            _emptyListMessageText = FindViewById<TextView>(Resource.Id.tdl_empty_list_message_text);
            _emptyListMessageText.Text = GetString(Resource.String.empty_view_message);
            _emptyListMessageImage = FindViewById<ImageView>(Resource.Id.tdl_empty_list_message_image);
            _emptyListMessageImage.SetImageResource(Resource.Drawable.noconnect);

            // Get the model fragment from FragmentManager (if it does not exist, create a new one)
            _model =
                SupportFragmentManager
                    .FindFragmentByTag(GmapSearchExpertTabletModelFragment.SearchTag)
                as GmapSearchExpertTabletModelFragment;
            if (_model == null)
            {
                _model = new GmapSearchExpertTabletModelFragment();
                SupportFragmentManager.BeginTransaction().Add(_model, GmapSearchExpertTabletModelFragment.SearchTag).Commit();

                // This pushes the new fragment into the list immediately.
                SupportFragmentManager.ExecutePendingTransactions();
            }

            // A null adapter means this model holds no doctors yet: a new fragment, or an earlier
            // load that failed or returned no records. In that case the first page is requested;
            // otherwise the kept adapter is reattached without a network call.
            if (_model.Adapter == null)
            {
                LoadDoctors();
            }
            else
            {
                // Restore From Saved State
                _progress.Visibility = ViewStates.Gone;
                _gridView.Adapter = _model.Adapter;
                FillMap();
            }
            FillMapTabletAction = FillMapWithMarkers;
        }
        public override void FillMapWithMarkers()
        {
            FillMap();
        }


        private void ButtonSearch_Click(object sender, EventArgs e)
        {
            ShowProgress();
            // Progress is shown first; this class hides it again in SearchFinished,
            // NetworkUnavailable or ShowNetworkUnavailableMessage.
            SearchDialog.PerformSimpleSearch(this);
        }


        protected void gvItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The guard avoids indexing Items while the adapter is missing or empty.
            if (_model.Adapter == null || _model.Adapter.Items.Count == 0)
            {
                return;
            }

            var doctor = _model.Adapter.Items[e.Position];
            // The chosen doctor is published through the static SelectedDoctor, which
            // ReLoadDoctors and FillMap read later. The doctor's ExpertId is also passed as the
            // "IdDoctor" extra.
            DoctorInfoActivity.SelectedDoctor = doctor;
            var i = new Intent(this, typeof(TabDoctorDetailsActivity));
            i.PutExtra("IdDoctor", doctor.ExpertId);
            StartActivity(i);
        }

        protected void gvItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
        {
            if (_model.Adapter == null)
            {
                return;
            }
            MoveMap(_model.Adapter.Items[e.Position]);
        }

        /// <summary>
        /// Matches the doctor's clinic ids against the shared clinic list, then selects each
        /// matching clinic's existing marker holder and zooms to it at level 9. With several
        /// clinics, the camera ends on the last one that has a holder. Clinics that have no holder
        /// are skipped.
        /// </summary>
        private void MoveMap(ModelExpert doctor)
        {
            if (_gmapHolder == null || !_gmapHolder.IsMapReady)
            {
                return;
            }
            if (doctor == null)
            {
                return;
            }

            var listExpertClinicIds = doctor.Clinics.GetRecordList().ToListByType<ModelClinicSpecialityIds>();
            var listClinicId = listExpertClinicIds.ToClinicIdsList();
            IEnumerable < ModelClinics> list = ManagerClinic.ListModelClinics.Where(c => listClinicId.IndexOf(c.ClinicId) > -1);
         
            if (list.Any())
            {
                foreach (var item in list)
                {
                    var m = _gmapHolder.FindHolderByItem(item);
                    if ( m != null)
                    {
                        _gmapHolder.SelectHolder(m);
                        _gmapHolder.MoveMapCameraZoom((m.Item as ModelClinics).ClinicLatitude, (m.Item as ModelClinics).ClinicLongitude, 9);
                    }
                }
            }
         
        }

        /// <summary>
        /// Requests 20 records from offset 0 for SearchDialog's location, and only
        /// HttpStatusCode.Accepted counts as success. The adapter is created only when records
        /// arrive, so an empty result leaves _model.Adapter null and the next OnCreate loads again.
        /// </summary>
        private async void LoadDoctors()
        {
            ShowProgress();
            SearchDialog.InitBaseParameters(this);
            SearchDialog.ExpertDataManager = new ManagerExpert { LocationId = SearchDialog.LocationId };
            var status = await SearchDialog.ExpertDataManager.LoadData(20, 0);
            if (status == HttpStatusCode.Accepted)
            {
                if (SearchDialog.ExpertDataManager.Data.Records.Count == 0)
                {
                    StaticData.ShowMessage(this, GetString(Resource.String.no_doctors_in_this_place), true);
                }
                else
                {
                    _model.Adapter = new DoctorAdapter(this, SearchDialog.ExpertDataManager,
                                                       Resource.Drawable.clinicclose);
                    // Adapter view updates redraw the markers with notZoom set, so the camera
                    // stays put.
                    _model.Adapter.OnUpdateView += (sender, args) => this.FillMap(true);
                    _gridView.Adapter = _model.Adapter;
                    this.FillMap();
                }
            }
            else
            {
                StaticData.ShowMessageNoInternet(this);
                ShowNetworkUnavailableMessage();
            }
            HideProgress();
        }

        /// <summary>
        /// Builds a new adapter over the current data of SearchDialog.ExpertDataManager, scrolls
        /// back to the previously selected doctor if it is in the new list, and redraws the map.
        /// </summary>
        public void ReLoadDoctors()
        {
            _model.Adapter = new DoctorAdapter(this, SearchDialog.ExpertDataManager,
                                                  Resource.Drawable.clinicclose);
            _model.Adapter.OnUpdateView += (sender, args) => FillMap(true);
            _gridView.Adapter = _model.Adapter;
            if (DoctorInfoActivity.SelectedDoctor != null)
            {
                var i = _model.Adapter.Items.IndexOf(DoctorInfoActivity.SelectedDoctor);
                // i > 0 skips both "not found" (-1) and the first item, which is already at the
                // top.
                if (i > 0)
                {
                    this._gridView.SetSelection(i);
                }
            }

            this.FillMap();
        }

        /// <summary>
        /// The clinic load is awaited before every guard, so the guards check the state after that
        /// load. If any guard fails, the existing markers stay unchanged.
        /// </summary>
        public async void FillMap(bool notZoom = false)
        {
            await ApiHelper.LoadAllClinics();

            if (_model == null)
            {
                return;
            }
            if (_model.Adapter == null || _model.Adapter.Items == null || !_model.Adapter.Items.Any())
            {
                return;
            }
            if (ManagerClinic.ListModelClinics == null)
            {
                return;
            }
            if (_gmapHolder == null || !_gmapHolder.IsMapReady)
            {
                return;
            }

            // Markers are cleared only after all guards pass, and then the whole map is redrawn.
            _gmapHolder.ClearMarkers();

            var listClinicId = new List<int>();
            foreach (var item in _model.Adapter.Items)
            {
                var listExpertClinicIds = item.Clinics.GetRecordList().ToListByType<ModelClinicSpecialityIds>();
                listClinicId.AddRange(listExpertClinicIds.ToClinicIdsList());
            }
            // Grouping by id removes duplicates: doctors at clinics [3,5] and [5,7] give [3,5,7].
            listClinicId = listClinicId.GroupBy(i => i).Select(s => s.Key).ToList();
            var list = ManagerClinic.ListModelClinics.Where(c => listClinicId.IndexOf(c.ClinicId) > -1);
            if (list.Any())
            {
                foreach (var item in list)
                {
                    _gmapHolder.AddMarker(item.ClinicLatitude, item.ClinicLongitude, item.ClinicName, item.ClinicAddress, item);
                }
                // The map jumps to the selected doctor only when that doctor is in the current
                // list and a centre was computed earlier. Otherwise the camera is centred on the
                // location that has the most clinics.
                if (DoctorInfoActivity.SelectedDoctor != null && _model.Adapter.Items.IndexOf(DoctorInfoActivity.SelectedDoctor) > -1 && _latitude > 0)
                {
                    MoveMap(DoctorInfoActivity.SelectedDoctor);
                }
                else
                {
                    _latitude = 0;
                    _longitude = 0;
                    // Example: clinics in locations A, A and B give groups A(2) and B(1), so
                    // maxCount is 2 and the centre is the average of A's two clinics. On a tie,
                    // FirstOrDefault takes the group that appears first.
                    var listOfCount = list.GroupBy(c => c.LocationId);
                    var maxCount = listOfCount.Max(c => c.Count());
                    var maxUnit = listOfCount.FirstOrDefault(f => f.Count() == maxCount);
                    if (maxUnit != null)
                    {
                        foreach (var e in maxUnit)
                        {
                            _latitude += e.ClinicLatitude;
                            _longitude += e.ClinicLongitude;
                        }
                        _latitude = _latitude / maxUnit.Count();
                        _longitude = _longitude / maxUnit.Count();
                    }
                    else
                    {
                        var m = list.FirstOrDefault();
                        _latitude = m.ClinicLatitude;
                        _longitude = m.ClinicLongitude;
                    }
                    // notZoom is true when the call comes from an adapter update, so markers
                    // refresh without moving the camera.
                    if (!notZoom)
                    {
                        _gmapHolder.MoveMapCameraZoom(_latitude, _longitude, 9);
                    }
                }

            }

        }

        public void PresentSearchResult()
        {
            ReLoadDoctors();
        }
        public void SearchFinished()
        {
            HideProgress();
            // A finished search hides both the progress and the empty-list message, leaving the
            // grid visible.
            HideView(_emptyListMessage, true, true);
        }

        /// <summary>
        /// When doctors are already shown, a network failure only hides the progress and keeps the
        /// old list. The no-connection view is shown only when there is no adapter.
        /// </summary>
        public void NetworkUnavailable()
        {
            if ((_model != null)
                && (_model.Adapter != null))
            {
                HideProgress();
                return;
            }
            ShowNetworkUnavailableMessage();
        }

        /// <summary>
        /// The grid and the empty message are hidden while loading, so only the progress bar is
        /// visible.
        /// </summary>
        private void ShowProgress()
        {
            HideView(_gridView, true, false);
            HideView(_emptyListMessage, true, true);
            ShowView(_progress, true);
        }

        private void HideProgress()
        {
            HideView(_progress, true, true);
            ShowView(_gridView, false);
        }

        private void ShowNetworkUnavailableMessage()
        {
            // HideProgress also makes the grid visible, so the empty message is shown alongside
            // it.
            HideProgress();
            ShowView(_emptyListMessage, false);
        }
        #endregion

      
    }
}
