/*
 * Shows a Google map inside an alert dialog with one negative button, centred on the first clinic
 * linked to the selected doctor. OnCreateDialog inflates the layout and forwards creation to the
 * MapView. OnActivityCreated initializes the maps library, and OnStart places the marker and moves
 * the camera. The other lifecycle overrides pass resume, pause, low-memory and destroy calls on to
 * the MapView, which needs them to render.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Views;
using Android.Widget;

using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;

namespace Rennobex.Droid
{
	public class MapDialog : DialogFragment
	{
		private MapView mapView;
		private GoogleMap map;

		public MapDialog()
		{
		}

		public override Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState)
		{
			AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
			View view = Activity.LayoutInflater.Inflate(Resource.Layout.map_view, null);

			mapView = view.FindViewById<MapView>(Resource.Id.map);
			mapView.OnCreate(savedInstanceState);

			builder.SetView(view)
				.SetNegativeButton(GetString(Resource.String.popup_generic_no), DoCancel);

			return builder.Create();
		}

		public override void OnActivityCreated(Android.OS.Bundle p0)
		{
			base.OnActivityCreated(p0);

			MapsInitializer.Initialize(Activity);
		}

		public override void OnStart()
		{
			base.OnStart();
			InitializeMapAndHandlers();
		}

		private void InitializeMapAndHandlers()
		{
			SetUpMapIfNeeded();

			// Nothing is drawn unless the map, the shared clinic list and the doctor chosen in
			// DoctorInfoActivity are all available.
			if (map != null && ManagerClinic.ListModelClinics != null && DoctorInfoActivity.SelectedDoctor != null)
			{
				var clinicsIds = DoctorInfoActivity.SelectedDoctor.Clinics.GetRecordList().ToListByType<ModelClinicSpecialityIds>();
				if (clinicsIds.Any())
				{
					// Only the doctor's first clinic id is looked up. If that id is missing from
					// ListModelClinics, the map gets no marker and is not centred.
					var selectedClinic = ManagerClinic.ListModelClinics.FirstOrDefault(c => c.ClinicId == clinicsIds[0].ClinicId);
					if (selectedClinic != null)
					{
						var markerOptions = new MarkerOptions();
						markerOptions.SetPosition(new LatLng(selectedClinic.ClinicLatitude, selectedClinic.ClinicLongitude));
						markerOptions.SetTitle(selectedClinic.ClinicName);

						if (map != null)
						{
							map.AddMarker(markerOptions);
						}

						var cameraPositionBuilder = CameraPosition.InvokeBuilder();
						cameraPositionBuilder.Target(new LatLng(selectedClinic.ClinicLatitude, selectedClinic.ClinicLongitude));
						cameraPositionBuilder.Zoom(18);				
						CameraPosition cameraPosition = cameraPositionBuilder.Build();
						var cameraUpdate = CameraUpdateFactory.NewCameraPosition(cameraPosition);
						// MoveCamera jumps straight to the position without animation.
						map.MoveCamera(cameraUpdate);
					}
				}
			}
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();
			mapView.OnDestroy();
		}

		public override void OnResume()
		{
			base.OnResume();
			SetUpMapIfNeeded();
			mapView.OnResume();
		}

		public override void OnPause()
		{
			base.OnPause();
			mapView.OnPause();
		}

		public override void OnLowMemory()
		{
			base.OnLowMemory();
			mapView.OnLowMemory();
		}

		/// <summary>
		/// The GoogleMap is taken from the MapView only once and then cached, so later calls keep
		/// the first instance.
		/// </summary>
		private void SetUpMapIfNeeded()
		{
			if (map == null && mapView != null)
			{
				map = mapView.Map;
			}
		}

		public void DoCancel(object sender, DialogClickEventArgs e)
		{
		}
	}
}
