/*
 * Tablet screen that shows a grid of doctors next to a map of the clinics where they work.
 * OnCreate looks up a model fragment by tag, or adds one, to hold the doctor adapter. If that
 * fragment already has an adapter, the grid and map are rebuilt from it; otherwise a search is
 * started. Results come back through the ISearchResultPresenter callbacks: PresentSearchResult
 * builds a new adapter from SearchDialog.ExpertDataManager, and FillMap then places one marker per
 * matching clinic from ManagerClinic.ListModelClinics and centres the camera.
 * DoctorInfoActivity.SelectedDoctor, a static value, links the grid selection to the map position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Droid.Core;
using Object = Java.Lang.Object;

namespace Rennobex.Droid
{
	[Activity(Theme = "@style/ThemeWhiteSupport")]
	public class GmapSearchMedicalTourismActivityBaseTabletActivity : GmapSearchMedicalTourismActivityBase,
		ISearchResultPresenter
	{
		private GridView _gridView;

		private ProgressBar _progress;

		private View _emptyListMessage;
		private TextView _emptyListMessageText;
		private ImageView _emptyListMessageImage;

		/// <summary>
		/// This is the camera centre last computed by FillMap. While it is above zero, FillMap
		/// recentres on the selected doctor instead of recomputing the centre.
		/// </summary>
		private float _latitude;
		private float _longitude;

		/// <summary>
		/// This holds the adapter. OnCreate reuses it when the fragment is found by SearchTag,
		/// which avoids a fresh search.
		/// </summary>
		private GmapSearchExpertTabletModelFragment _model;

		/// <summary>
		/// This is static and is overwritten by each OnCreate, so it always points at the most
		/// recently created instance's FillMapWithMarkers.
		/// </summary>
		public static Action FillMapTabletAction { get; set; }

		public override void SetContentLayout()
		{
			SetContentView(Resource.Layout.GmapSearchMedicalTourismLayoutTable);
		}

		public override void OnBackPressed() 
		{
			var tpa = Parent as TabMedicalTourismActivity;
			if (tpa != null && tpa.NavigationStackTabs.Count > 0)
			{
				tpa.GoBack();
			}
			else
			{
				base.OnBackPressed();
			}
		}

		protected override async void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			var btnSearch = FindViewById<Button>(Resource.Id.buttonSearch);
			btnSearch.Click += ButtonSearch_Click;

			_gridView = FindViewById<GridView>(Resource.Id.listViewDoctors);
			_gridView.ItemClick += gvItemClick;
			_gridView.ItemLongClick += gvItemLongClick;

			_progress = FindViewById<ProgressBar>(Resource.Id.progress);

			_emptyListMessage = FindViewById<View>(Resource.Id.noDataLayout);
			_emptyListMessageText = FindViewById<TextView>(Resource.Id.noDataText);
			_emptyListMessageText.Text = GetString(Resource.String.Hospital_SearchNoResults);
			_emptyListMessageImage = FindViewById<ImageView>(Resource.Id.noDataImage);
			_emptyListMessageImage.SetImageResource(Resource.Drawable.infoIconNone);

			_model =
				SupportFragmentManager.FindFragmentByTag(GmapSearchExpertTabletModelFragment.SearchTag) as
					GmapSearchExpertTabletModelFragment;
			if (_model == null)
			{
				_model = new GmapSearchExpertTabletModelFragment();
				SupportFragmentManager.BeginTransaction()
					.Add(_model, GmapSearchExpertTabletModelFragment.SearchTag)
					.Commit();
				// Commit is asynchronous, so the add is forced to complete here. Without it,
				// _model would not yet be attached to the fragment manager.
				SupportFragmentManager.ExecutePendingTransactions();
			}

			// A null adapter means no result is held yet. The search reports back through
			// PresentSearchResult, SearchFinished or NetworkUnavailable.
			if (_model.Adapter == null)
			{
				SearchDialog.PerformSimpleSearch(this, true, true, false);
			}
			else
			{
				_progress.Visibility = ViewStates.Gone;

				_gridView.Adapter = _model.Adapter;
				FillMap();
			}

			FillMapTabletAction = FillMapWithMarkers;
		}

		public override void FillMapWithMarkers()
		{
			FillMap(false);
		}

		private void ButtonSearch_Click(object sender, EventArgs e)
		{
			ShowProgress();
			SearchDialog.PerformSimpleSearch(this, true, true, false);
		}

		protected void gvItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			// The guard covers a click that arrives before any result or after an empty result.
			if (_model.Adapter == null || 
				_model.Adapter.Items.Count == 0)
			{
				return;
			}

			ModelExpert doctor = _model.Adapter.Items[e.Position];
			// This static selection is read later by ReLoadDoctors to scroll the grid and by
			// FillMap to recentre the map.
			DoctorInfoActivity.SelectedDoctor = doctor;

			var intent = new Intent(this, typeof (TabDoctorDetailsActivity));
			intent.PutExtra("IdDoctor", doctor.ExpertId);
			StartActivity(intent);
		}

		protected void gvItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
		{
			if (_model.Adapter == null)
			{
				return;
			}

			// A long click centres the map on this doctor's clinics instead of opening the
			// doctor's details.
			MoveMap(_model.Adapter.Items[e.Position]);
		}

		/// <summary>
		/// Each of the doctor's clinics that has a marker is selected and zoomed to level 9. With
		/// several clinics, the camera ends on the last one processed.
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
			// moving map for doctor
			List<ModelClinicSpecialityIds> doctorClinics = ApiHelper.ToListByType<ModelClinicSpecialityIds>(doctor.Clinics.GetRecordList());
			List<int> listClinicId = ApiHelper.ToClinicIdsList(doctorClinics);

			var listClinics = ManagerClinic.ListModelClinics.Where(c => listClinicId.IndexOf(c.ClinicId) > -1);

			if (!listClinics.Any())
			{
				return;
			}

			foreach (ModelClinics clinic in listClinics)
			{
				GmapHolder<ModelClinics>.MapMarkerHolder holder = _gmapHolder.FindHolderByItem(clinic);

				if (holder != null)
				{
					_gmapHolder.SelectHolder(holder);
					_gmapHolder.MoveMapCameraZoom(holder.Item.ClinicLatitude, holder.Item.ClinicLongitude, 9);
				}
			}
		}

		/// <summary>
		/// A status of Accepted counts as success. Any other status shows the no-internet message
		/// and the empty-list view.
		/// </summary>
		private async void LoadDoctors()
		{
			ShowProgress();
			SearchDialog.InitBaseParameters(this);
			SearchDialog.ExpertDataManager = new ManagerExpert {LocationId = SearchDialog.LocationId};

			HttpStatusCode code = await SearchDialog.ExpertDataManager.LoadData(20, 0);

			if (code == HttpStatusCode.Accepted)
			{
				if (SearchDialog.ExpertDataManager.Data.Records.Count == 0)
				{
					StaticData.ShowMessage(this, GetString(Resource.String.Medical_NoSearchResult));
				}
				else
				{
					_model.Adapter = new DoctorAdapter(this, SearchDialog.ExpertDataManager, Resource.Drawable.doc_default);
					// Whenever the adapter updates its view, markers are redrawn without changing
					// the camera zoom.
					_model.Adapter.OnUpdateView += (o, args) => FillMap(true);
					_gridView.Adapter = _model.Adapter;
					FillMap();
				}
			}
			else
			{
				StaticData.ShowMessageNoInternet(this);
				ShowNetworkUnavailableMessage();
			}

			HideProgress();
		}

		public void ReLoadDoctors()
		{
			_model.Adapter = new DoctorAdapter(this, SearchDialog.ExpertDataManager, Resource.Drawable.doc_default);
			_model.Adapter.OnUpdateView += (o, args) => FillMap(true);
			_gridView.Adapter = _model.Adapter;
			if (DoctorInfoActivity.SelectedDoctor != null)
			{
				// The grid is scrolled to the previously opened doctor only if that doctor is
				// still in the new list at an index above 0.
				int index = _model.Adapter.Items.IndexOf(DoctorInfoActivity.SelectedDoctor);
				if (index > 0)
				{
					_gridView.SetSelection(index);
				}
			}
			FillMap();
		}

		/// <summary>
		/// This returns without changes unless it has a non-empty adapter, loaded clinics and a
		/// ready map.
		/// </summary>
		public void FillMap(bool notZoom = false)
		{
			if (_model == null)
			{
				return;
			}
			if (_model.Adapter == null || !_model.Adapter.Items.Any())
			{
				return;
			}

			// marker prepare

			if (ManagerClinic.ListModelClinics == null)
			{
				return;
			}

			if (_gmapHolder == null || !_gmapHolder.IsMapReady)
			{
				return;
			}
			// Existing markers are cleared first, so repeated calls do not stack duplicate
			// markers.
			_gmapHolder.ClearMarkers();

			var listClinicId = new List<int>();
			foreach (ModelExpert doctor in _model.Adapter.Items)
			{
				List<ModelClinicSpecialityIds> doctorClinics = ApiHelper.ToListByType<ModelClinicSpecialityIds>(doctor.Clinics.GetRecordList());
				listClinicId.AddRange(ApiHelper.ToClinicIdsList(doctorClinics));
			}
			// The list is de-duplicated because several doctors can share a clinic. For example,
			// ids [3,5,3] become [3,5].
			listClinicId = listClinicId.GroupBy(i => i).Select(s => s.Key).ToList();

			IEnumerable<ModelClinics> listClinics = ManagerClinic.ListModelClinics.Where(c => listClinicId.IndexOf(c.ClinicId) > -1);

			if (listClinics.Any())
			{
				foreach (ModelClinics clinic in listClinics)
				{
					_gmapHolder.AddMarker(clinic.ClinicLatitude, clinic.ClinicLongitude,
						clinic.ClinicName, clinic.ClinicAddress, clinic);
				}

				// The map recentres on the selected doctor only when that doctor is in the current
				// list and a centre was already computed.
				if (DoctorInfoActivity.SelectedDoctor != null &&
					_model.Adapter.Items.IndexOf(DoctorInfoActivity.SelectedDoctor) > -1 &&
					_latitude > 0)
				{
					MoveMap(DoctorInfoActivity.SelectedDoctor);
				}
				else
				{
					_latitude = 0;
					_longitude = 0;
					// The centre is the mean position of the largest group of clinics sharing a
					// LocationId. For example, clinics in locations 1, 1 and 2, with the two in
					// location 1 at (50,10) and (52,12), give (51,11). On a tie, the first group
					// wins.
					IEnumerable<IGrouping<int, ModelClinics>> grouping = listClinics.GroupBy(c => c.LocationId);
					int max = grouping.Max(Enumerable.Count);
					IGrouping<int, ModelClinics> maxDoctors = grouping.FirstOrDefault(f => f.Count() == max);
					if (maxDoctors != null)
					{
						foreach (ModelClinics clinic in maxDoctors)
						{
							_latitude += clinic.ClinicLatitude;
							_longitude += clinic.ClinicLongitude;
						}
						_latitude = _latitude / maxDoctors.Count();
						_longitude = _longitude / maxDoctors.Count();
					}
					else
					{
						ModelClinics clinic = listClinics.FirstOrDefault();
						_latitude = clinic.ClinicLatitude;
						_longitude = clinic.ClinicLongitude;
					}
					// When notZoom is true, the centre is stored but the camera stays where it is.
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
			// This runs when a search completes. It restores the grid and hides the empty-list
			// message.
			HideProgress();
			HideView(_emptyListMessage, true, true);
		}

		public void NetworkUnavailable()
		{
			// The network-unavailable message is shown only when there is no earlier result to
			// display. Otherwise the existing grid is kept.
			if (_model == null || _model.Adapter == null)
			{
				ShowNetworkUnavailableMessage();
			}
			else
			{
				HideProgress();
			}
		}

		/// <summary>
		/// The grid and the empty-list message are hidden so that only the progress bar is visible
		/// during loading.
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
			HideProgress();
			ShowView(_emptyListMessage, false);
		}

		/// <summary>
		/// This carries no view. It only holds the DoctorAdapter between activity instances and is
		/// found by SearchTag.
		/// </summary>
		private class GmapSearchExpertTabletModelFragment : BaseModelFragment
		{
			public static string SearchTag = "MODEL_HOLDER_FRAGMENT";

			public DoctorAdapter Adapter { get; set; }
		}
	}
}
