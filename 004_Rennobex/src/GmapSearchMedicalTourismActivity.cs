/*
 * Shows medical tourism search results as clinic markers on a map inside a tab parent. On creation
 * it runs a search with _notGoToResultTab raised, then fills the map and exposes
 * FillMapWithMarkers through the static FillMap action. The search button reruns the search and
 * refills the map. Filling gathers distinct clinic ids from the current result, marks each
 * matching clinic and centres the camera on the average position of a chosen set of clinics.
 */
using Android.App;
using Android.Content;
using Android.Gms.Location;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using Rennobex.Core.BusinessLayer;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using Android.Support.V7.App;
using Android.Gms.Analytics;

namespace Rennobex.Droid
{
	[Activity (Theme = "@style/ThemeWhiteSupport")]			
	public class GmapSearchMedicalTourismActivity : GmapSearchMedicalTourismActivityBase, ISearchResultPresenter
	{
		/// <summary>
		/// True only while the first search in OnCreate runs, so PresentSearchResult hands true to
		/// the parent during that search and false afterwards.
		/// </summary>
		bool _notGoToResultTab = false;

		public static Action FillMap { get; set; }

		public override void OnBackPressed()
		{
			// Back pops the parent's tab navigation stack when it has entries; otherwise the
			// default back behaviour applies.
			var parent = Parent as TabMedicalTourismActivity;
			if(parent != null && parent.NavigationStackTabs.Count != 0)
			{
				parent.GoBack();
			}
			else
			{
				base.OnBackPressed();
			}
		}

		protected async override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			_notGoToResultTab = true;
			await SearchDialog.PerformSearch(this, true, true, true, true);
			FillMapWithMarkers();

			_notGoToResultTab = false;

			GmapSearchMedicalTourismActivity.FillMap = FillMapWithMarkers;
		}

		public override void SetContentLayout()
		{
			SetContentView(Resource.Layout.GmapSearchMedicalTourismActivity);

			_btnSearch = FindViewById<ImageButton>(Resource.Id.btnSearch);	
			_btnSearch.Click += BtnSearchClick;
		}



		public override void FillMapWithMarkers()
		{

			// Calls made before the map is ready do nothing and are not retried here.
			if (_gmapHolder == null || !_gmapHolder.IsMapReady)
				return;

			var preferredZoomLevel = _gmapHolder.PreferredZoomLevel;

			if (SearchDialog.ExpertDataManager != null && 
				SearchDialog.ExpertDataManager.CurrentResult != null &&
				ManagerClinic.ListModelClinics != null)
			{
				_gmapHolder.ClearMarkers();

				var listClinicId = new List<int>();
				foreach (var item in SearchDialog.ExpertDataManager.CurrentResult)
				{
					var modelClinicSpecialityIds = ApiHelper.ToListByType<ModelClinicSpecialityIds>(item.Clinics.GetRecordList());

					listClinicId.AddRange(modelClinicSpecialityIds.ToClinicIdsList());
				}

				// Removes duplicate ids, so [3, 5, 3] becomes [3, 5].
				listClinicId = listClinicId.GroupBy(i => i).
					Select(s => s.Key).ToList();

					var clinicWithLocation = ManagerClinic.ListModelClinics.Where(c => listClinicId.IndexOf(c.ClinicId) > -1);
				if (clinicWithLocation.Any())
				{
					var latitude = 0.0f;
					var longitude = 0.0f;

					foreach (var item in clinicWithLocation)
					{
						
						_gmapHolder.AddMarker(item.ClinicLatitude, item.ClinicLongitude, item.ClinicName, item.ClinicAddress, item);
					}

					IEnumerable<ModelClinics> locationClinics = clinicWithLocation;

					// Unless all countries are selected, the camera centres only on the LocationId
					// group with the most clinics; on a tie the first such group wins. With groups
					// of 4 and 2 clinics, the 4 are averaged.
					if (!ManagerLocationCity.IsAllCountry)
					{
						var groups = clinicWithLocation.GroupBy(c => c.LocationId);
						var max = groups.Max(c => c.Count()); 
						locationClinics = groups.FirstOrDefault(f => f.Count () == max).ToList ();
					}

					if (locationClinics != null)
					{
						foreach(var clinic in locationClinics)
						{
							latitude += clinic.ClinicLatitude;
							longitude += clinic.ClinicLongitude;
						}

						// Plain mean of the coordinates, so latitudes 10 and 12 give 11.
						latitude = latitude / locationClinics.Count ();
						longitude = longitude / locationClinics.Count ();
					}
					else 
					{
						var clinic = clinicWithLocation.FirstOrDefault ();
						latitude = clinic.ClinicLatitude;
						longitude = clinic.ClinicLongitude;
					}

					_gmapHolder.MoveMapCameraZoom(latitude, longitude, preferredZoomLevel);
				}
			}
		}

		async void BtnSearchClick (object sender, EventArgs e)
		{
			await SearchDialog.PerformSearch(this, true, true, true, false);
			FillMapWithMarkers();
		}

		public void PresentSearchResult ()
		{
			// Called once a search has results; it only forwards the tab switch to the parent tab
			// activity.
			var parent = Parent as TabMedicalTourismActivity;
			if (parent != null)
			{
				parent.GoToResultTabMedicalTourism (_notGoToResultTab);
			}
		}

		public void SearchFinished ()
		{

		}

		public void NetworkUnavailable ()
		{

		}
	}

}
