/*
 * Shows the clinics of the current expert search as map markers inside a tab host and centres the
 * camera on them. After the search finishes, OnCreate fills the map and stores two refresh
 * delegates in static properties, so other code can redraw the markers with or without moving the
 * camera. FillMapDoctorSearch gathers clinic IDs from each expert result, matches them against the
 * loaded clinic list and picks the camera centre. The search button reruns the search and redraws.
 * Back presses first go back through the host's tab stack and otherwise need a second press to
 * exit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;

namespace Rennobex.Droid
{
	[Activity (Theme = "@style/ThemeWhiteSupport")]
	public class GmapSearchExpertActivity : GmapSearchDoctorActivityBase, ISearchResultPresenter
	{
		/// <summary>
		/// Set in OnCreate; these stay null until the first search has completed.
		/// </summary>
		public static Action FillMapActionWithZoom {get;set;}
		public static Action FillMapActionWithoutZoom {get;set;}

		bool doubleBackToExitPressedOnce;

		public override void OnBackPressed ()
		{
			var tabActivity = Parent as TabListSearchMapActivity;
			if (tabActivity != null && tabActivity.NavigationStackTabs.Count > 0)
			{
				tabActivity.GoBack ();
				return;
			}
			// A second press within 7000 ms of the first ends the whole process, not just this
			// activity.
			if ( doubleBackToExitPressedOnce == true)
			{
				base.OnBackPressed ();
				Java.Lang.JavaSystem.Exit (0);
				return;
			}
			this.doubleBackToExitPressedOnce = true;
			StaticData.ShowMessage (this, GetString (Resource.String.text_exit_alert), false);
			// Resets the flag, so a press after 7 seconds counts as a first press again.
			new  Handler().PostDelayed(() => 
				{
					doubleBackToExitPressedOnce=false;
				}, 7000);
		}
			
		protected async override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			await SearchDialog.PerformSearch(this, true, true, false, true);	

			FillMapWithMarkers();
			FillMapActionWithZoom = FillMapWithMarkers;
			FillMapActionWithoutZoom = FillMapWithoutZoom;
		}

		public override void SetContentLayout ()
		{
			SetContentView(Resource.Layout.GmapSearchLayout);	
			_btnSearch = FindViewById<ImageButton> (Resource.Id.btnSearch);
			_btnSearch.Click += BtnSearchClick;
			// The application object calls this to set the first camera position on the device
			// coordinates.
			RennobexApplication.FirstZoom = ZoomOnLaunch;
		}

		void ZoomOnLaunch()
		{
			int zoomLevel = _gmapHolder.PreferredZoomLevel;
			_gmapHolder.MoveMapCameraZoom ((float)ApiHelper.Latitude, (float)ApiHelper.Longitude, zoomLevel);
		}
			
		void FillMapWithoutZoom()
		{
			FillMapDoctorSearch (true);
		}

		async void FillMapDoctorSearch (bool notZoom = false)
		{
			// Markers are only drawn once the map is ready, so an early call does nothing.
			if (_gmapHolder == null || !_gmapHolder.IsMapReady)
				return;
			await ApiHelper.LoadAllClinics ();
			var zoomLevel = _gmapHolder.PreferredZoomLevel;
			if (SearchDialog.ExpertDataManager != null && SearchDialog.ExpertDataManager.CurrentResult != null && ManagerClinic.ListModelClinics != null) 
			{
				_gmapHolder.ClearMarkers ();
				List<int> listClinicId = new List<int> ();
				foreach (var item in SearchDialog.ExpertDataManager.CurrentResult) 
				{
					var listModel = ApiHelper.ToListByType<ModelClinicSpecialityIds> (item.Clinics.GetRecordList());
					listClinicId.AddRange (listModel.ToClinicIdsList());
				}
				// An expert can list the same clinic more than once, and experts can share
				// clinics, so the IDs are reduced to distinct values.
				listClinicId = listClinicId.GroupBy (i => i).Select (s => s.Key).ToList ();
				var query = ManagerClinic.ListModelClinics.Where (c => listClinicId.IndexOf (c.ClinicId) > -1);
				if (query.Any ())
				{
					float latitude = 0;
					float longitude = 0;
					foreach (var item in query) 
					{
						_gmapHolder.AddMarker (item.ClinicLatitude, item.ClinicLongitude, item.ClinicName, item.ClinicAddress, item);
					}
					var vQuery = query; 
					// Unless the whole country is selected, the centre is the average of the
					// location group with the most clinics. For example, with two clinics in one
					// location and one in another, it is the mean of the first two.
					if (!ManagerLocationCity.IsAllCountry) 
					{
						var newQuery = query.GroupBy (c => c.LocationId);
						var max = newQuery.Max (Enumerable.Count);
						vQuery = newQuery.FirstOrDefault (f => f.Count () == max).ToList ();
					}
					if (vQuery != null) 
					{
						foreach (var q in vQuery) 
						{
							latitude += q.ClinicLatitude;
							longitude += q.ClinicLongitude;	
						}
						latitude = latitude / vQuery.Count ();
						longitude = longitude / vQuery.Count ();
					}
					else 
					{
						var firstClinic = query.FirstOrDefault ();
						latitude = firstClinic.ClinicLatitude;
						longitude = firstClinic.ClinicLongitude;	
					}
					// Markers are redrawn either way; only the camera move is skipped.
					if (!notZoom)
						_gmapHolder.MoveMapCameraZoom (latitude, longitude, zoomLevel);
				}
			}
			else if (ManagerLocationCity.CurrentLocationCity != null) 
			{
				_gmapHolder.MoveMapCameraZoom (ManagerLocationCity.CurrentLocationCity.LocationLatitude, ManagerLocationCity.CurrentLocationCity.LocationLongitude, zoomLevel);
			} 
			else 
			{
				_gmapHolder.MoveMapCameraZoom ((float)ApiHelper.Latitude, (float)ApiHelper.Longitude, zoomLevel);
			}
		}

		public override async void FillMapWithMarkers ()
		{
			// The short wait runs before drawing, and the caller does not wait for the drawing to
			// finish.
			await Task.Delay(100);
			FillMapDoctorSearch ();
		}

		async void BtnSearchClick (object sender, EventArgs e)
		{
			await SearchDialog.PerformSearch(this, true, true, false, false);

			FillMapWithMarkers();
		}

		public void PresentSearchResult ()
		{
			// When hosted in the tab activity, showing results means switching to its result tab.
			var parent = Parent as TabListSearchMapActivity;
			if (parent != null) 
			{
				parent.GoToResultTab ();
			}
		}


		/// <summary>
		/// Search completion and network loss need no action here.
		/// </summary>
		public void SearchFinished ()
		{
		}

		public void NetworkUnavailable ()
		{
		}
	}
}
