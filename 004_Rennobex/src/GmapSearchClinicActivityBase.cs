/*
 * Serves as an abstract Android activity base for searching clinics on a Google map. OnCreate
 * binds the clinic and speciality fields and the map view. It then starts loads for clinics,
 * specialities, services, weekdays and cities, and each load builds a single-selection dialog held
 * in a static field of SearchClinicDialog. Choices made in those dialogs write joined ids and
 * names back to SearchClinicDialog statics and refresh the fields. FillMapClinics draws the
 * current search results as markers and centers the camera on their mean position, and the static
 * FillMap lets other code trigger that redraw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Android.App;
using Android.Gms.Maps;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Managers.Meta;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.BusinessLayer.Models.Meta;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Droid.Core;

namespace Rennobex.Droid
{
    /// <summary>
    /// Subclasses supply the layout through SetContentLayout. That layout must contain the
    /// et_clinic, et_choose_specialties and mapView ids that OnCreate looks up.
    /// </summary>
    public abstract class GmapSearchClinicActivityBase : GmapActivityBase<ModelClinics>, IOptionsMenuPreparation
    {
        protected EditText _etSpeciality;
        protected EditText _etClinic;

        public abstract void SetContentLayout();

        protected GmapSearchClinicActivityBase()
        {
        }

        /// <summary>
        /// OnCreate sets this to the FillMapClinics of the instance being created. Because it is
        /// static, it points at the most recently created activity.
        /// </summary>
        public static Action FillMap { get; set; }

        public virtual void FillMapWithMarkers()
        {
        }

        public void FillMapClinics()
        {
            // Nothing is drawn until the holder exists and the map is ready, so a call made too
            // early has no effect and must be repeated later, for example through FillMap.
            if (_gmapHolder == null || !_gmapHolder.IsMapReady)
                return;

            // The preferred zoom is read before any markers are added. It is compared with the
            // live zoom below to pick the camera zoom.
            int initZoom = _gmapHolder.PreferredZoomLevel;

            // Markers are cleared and redrawn only when a search result exists. With no result,
            // the markers already on the map stay.
            if (SearchDialog.ClinicDataManager != null && SearchDialog.ClinicDataManager.CurrentResult != null)
            {
                _gmapHolder.ClearMarkers();

                // The guard above checks CurrentResult, but the markers themselves come from
                // ManagerClinicSearch.ListModelClinics.
                var clinics = ManagerClinicSearch.ListModelClinics;

                if (clinics.Any())
                {
                    // These sums give the mean position of all clinics. For example, latitudes 10
                    // and 20 sum to 30, and dividing by a count of 2 centers the camera at 15.
                    float latitude = 0;
                    float longitude = 0;

                    foreach (var clinic in clinics)
                    {
                        // Each marker carries a ModelClinics copy so that the info window and
                        // cluster click handlers can pass it to the details activity.
                        var modelClinic = clinic.ConvertToModelClinics();
                        _gmapHolder.AddAnnotationFromClinicSearch(clinic.ClinicLatitude, clinic.ClinicLongitude, clinic.ClinicName, clinic.ClinicAddress, clinic.ClinicImageUrl, modelClinic);
                        latitude += clinic.ClinicLatitude;
                        longitude += clinic.ClinicLongitude;
                    }

                    int count = clinics.Count();
                    int currentZoom = _gmapHolder.GetCurrentZoom();
                    // If the zoom still equals the preferred level, the camera zooms in one step
                    // (12 becomes 13). Otherwise it returns to the preferred level. Both branches
                    // center on the averaged position.
                    if (currentZoom == initZoom)
                    {
                        currentZoom++;
                        _gmapHolder.MoveMapCameraZoom(latitude / count, longitude / count, currentZoom);
                    }
                    else
                        _gmapHolder.MoveMapCameraZoom(latitude / count, longitude / count, initZoom);
                }
            }
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The layout must be set before FindViewById, or the lookups below find nothing.
            SetContentLayout();

            _etClinic = FindViewById<EditText>(Resource.Id.et_clinic);
            _etSpeciality = FindViewById<EditText>(Resource.Id.et_choose_specialties);
            _mapView = FindViewById<MapView>(Resource.Id.mapView);
            _mapView.OnCreate(savedInstanceState);

            _gmapHolder.OnMapInfoWindowClick += GmapHolderOnOnMapInfoWindowClick;

            // The placeholder texts must be stored before the first UpdateChoose calls, because
            // those fall back to them when no names are selected.
            SearchClinicDialog._etSpecialityEmptyText = GetString(Resource.String.msg_clinic_speciality_empty);
            SearchClinicDialog._etClinicEmptyText = GetString(Resource.String.msg_clinic_speciality_empty);

            InitClinicsDataSource();
            UpdateChooseClinicsSpinner();
            _etClinic.Touch += EtClinicOnTouch;
            // This lets the search dialog rebuild the clinic list. InitClinicsDataSource queries
            // it with the current SearchDialog.LocationId.
            SearchClinicDialog.ReloadClinics = new Action(InitClinicsDataSource);

            InitSpecialitiesDataSource();
            UpdateChooseSpecialitiesSpinner();
            _etSpeciality.Touch += EtSpecialityOnTouch;

            InitServicesDataSource();
            InitDaysOfWeekDataSource();
            InitCityDataSource();

            _gmapHolder.OnMapInfoClusterClick += GmapholderOnOnMapInfoClusterClick;
            _gmapHolder.OnMapInfoClusterGroupClick += GmapholderOnOnMapInfoClusterGroupClick;

            // The map is drawn now if it is already ready. Publishing FillMap afterwards lets
            // later code redraw it once results or the map arrive.
            FillMapClinics();
            FillMap = FillMapClinics;
        }

        private async void InitCityDataSource()
        {
            // Cities are fetched only when the cached list is missing or has fewer than two
            // entries; otherwise the cached list is reused. After a fetch, the dialog is built
            // only on Accepted, so any other status leaves _dialogCity as it was.
            if (ManagerLocationCity.ListCityLocation == null || ManagerLocationCity.ListCityLocation.Count < 2)
            {
                var response = await ManagerLocationCity.LoadData();
                if (response == HttpStatusCode.Accepted)
                    SearchClinicDialog._dialogCity = new GenericMultiSelectDialog<ModelLocationCity>(this, ManagerLocationCity.ListCityLocation, GetString(Resource.String.spinner_no_selection), multipleSelection: false, showSelectAllOption: false, maxItems: 0);
            }
            else
                SearchClinicDialog._dialogCity = new GenericMultiSelectDialog<ModelLocationCity>(this, ManagerLocationCity.ListCityLocation, GetString(Resource.String.spinner_no_selection), multipleSelection: false, showSelectAllOption: false, maxItems: 0);
        }

        private async void InitDaysOfWeekDataSource()
        {
            // This load has no await, so the weekday list is used as soon as LoadDaysOfWeek
            // returns.
            ManagerDaysOfWeek.LoadDaysOfWeek();
            SearchClinicDialog._dialogWeekday = new GenericMultiSelectDialog<ModelDayOfWeek>(this, ManagerDaysOfWeek.ListModelDayOfWeek, GetString(Resource.String.spinner_no_selection), multipleSelection: false, showSelectAllOption: false, maxItems: 0);
        }

        private async void InitServicesDataSource()
        {
            var response = await ManagerListService.LoadData(false);

            // The service dialog exists only after an Accepted response. Until then the search
            // menu action shows the wait message instead of opening the search.
            if (response == HttpStatusCode.Accepted)
                SearchClinicDialog._dialogService = new GenericMultiSelectDialog<ModelListService>(this, ManagerListService.ListModelService, GetString(Resource.String.spinner_no_selection), multipleSelection: false, showSelectAllOption: false, maxItems: 0);
        }

        async void InitClinicsDataSource()
        {
            // Each call builds a new dialog and attaches the completion handler to that new
            // instance.
            var response = await ManagerListClinics.LoadData(false, SearchDialog.LocationId);

            // clinics must be filtered by location

            if (response == HttpStatusCode.Accepted)
            {
                SearchClinicDialog._dialogClinic = new GenericMultiSelectDialog<ModelClinics>(this, ManagerListClinics.ListModelClinics, GetString(Resource.String.spinner_no_selection), multipleSelection: false, showSelectAllOption: false, maxItems: 0);
                SearchClinicDialog._dialogClinic.OnDialogCompleted += _dialogClinic_OnDialogCompleted;
            }

            // The field text is refreshed whatever the response, so a failed load still shows the
            // stored names or the placeholder.
            UpdateChooseClinicsSpinner();
        }

        void _dialogClinic_OnDialogCompleted(GenericMultiSelectDialog<ModelClinics> sender, IList<ModelClinics> selectedItems)
        {
            // Ids are joined with "," and names with ", ". For example, ids 3 and 7 give "3,7",
            // and names A and B give "A, B". An empty selection clears both, so the field falls
            // back to the placeholder.
            if (selectedItems.Count > 0)
            {
                SearchClinicDialog.ClinicsListId = string.Join(",", selectedItems.Select(x => x.ClinicId));
                SearchClinicDialog.ClinicsNames = string.Join(", ", selectedItems.Select(x => x.Name));
            }
            else
            {
                SearchClinicDialog.ClinicsListId = string.Empty;
                SearchClinicDialog.ClinicsNames = string.Empty;
            }

            UpdateChooseClinicsSpinner();
        }

        private void UpdateChooseClinicsSpinner()
        {
            // Empty or null names show the placeholder stored in OnCreate.
            if (!string.IsNullOrEmpty(SearchClinicDialog.ClinicsNames))
                _etClinic.Text = SearchClinicDialog.ClinicsNames;
            else
                _etClinic.Text = SearchClinicDialog._etClinicEmptyText;
        }

        async void InitSpecialitiesDataSource()
        {
            var response = await ManagerListSpeciality.LoadData(false);

            if (response == HttpStatusCode.Accepted)
            {
                SearchClinicDialog._dialogSpeciality = new GenericMultiSelectDialog<ModelListSpeciality>(this, ManagerListSpeciality.ListModelSpeciality, GetString(Resource.String.spinner_no_selection), multipleSelection: false, showSelectAllOption: false, maxItems: 0);
                SearchClinicDialog._dialogSpeciality.OnDialogCompleted += _dialogSpeciality_OnDialogCompleted;
            }
        }

        void _dialogSpeciality_OnDialogCompleted(GenericMultiSelectDialog<ModelListSpeciality> sender, IList<ModelListSpeciality> selectedItems)
        {
            // This mirrors the clinic handler: ids 4 and 9 become "4,9", and an empty selection
            // clears both values so the placeholder returns.
            if (selectedItems.Count > 0)
            {
                SearchClinicDialog.SpecialityListId = string.Join(",", selectedItems.Select(x => x.SpecialityId));
                SearchClinicDialog.SpecialitiesNames = string.Join(", ", selectedItems.Select(x => x.SpecialityName));
            }
            else
            {
                SearchClinicDialog.SpecialityListId = string.Empty;
                SearchClinicDialog.SpecialitiesNames = string.Empty;
            }

            UpdateChooseSpecialitiesSpinner();
        }

        private void UpdateChooseSpecialitiesSpinner()
        {
            if (!string.IsNullOrEmpty(SearchClinicDialog.SpecialitiesNames))
                _etSpeciality.Text = SearchClinicDialog.SpecialitiesNames;
            else
                _etSpeciality.Text = SearchClinicDialog._etSpecialityEmptyText;
        }

        public override void InitAfterMapReady()
        {
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // The flag is set on every resume, not only the first. The spinner is shown and hidden
            // at once.
            CoreStaticData.IsSearchClinic = true;
            ProgressSpinner.ShowDialog(this);
            ProgressSpinner.HideDialog();

            // The search button position is cleared only when the map is ready, because the holder
            // may not be usable before then.
            if (_gmapHolder != null && _gmapHolder.IsMapReady)
                _gmapHolder.ClearSearchButtonPosition();

            // When this activity is hosted inside a parent activity, the parent is asked to
            // rebuild its options menu.
            if (Parent != null)
                Parent.InvalidateOptionsMenu();
        }

        protected override void OnPostResume()
        {
            base.OnPostResume();
        }

        public void CreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.SearchMenu, menu);
        }

        public void PrepareOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.SearchMenu, menu);
        }

        /// <summary>
        /// Returns true when the search item is handled, either by opening the dialog or by showing
        /// the wait message. If a SearchClinicDialog tagged "dialog_fragment" is already present,
        /// it returns false and no second dialog opens. Other items also return false.
        /// </summary>
        public bool OptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.action_search)
            {
                // All five dialogs come from asynchronous or separate loads, so the search opens
                // only after every one of them has been built.
                if (SearchClinicDialog._dialogWeekday != null && SearchClinicDialog._dialogService != null && SearchClinicDialog._dialogClinic != null && SearchClinicDialog._dialogSpeciality != null && SearchClinicDialog._dialogCity != null)
                {
                    var prev = FragmentManager.FindFragmentByTag("dialog_fragment") as SearchClinicDialog;
                    if (prev == null)
                    {
                        var ft = new SearchClinicDialog(Parent);
                        ft.Show(FragmentManager, "dialog_fragment");
                        return true;
                    }

                    return false;
                }
                else
                {
                    StaticData.ShowMessage(this, GetString(Resource.String.msg_wait_load_search), false);
                    return true;
                }
            }
            return false;
        }
        private void GmapHolderOnOnMapInfoWindowClick(object sender, GoogleMap.InfoWindowClickEventArgs e)
        {
            // The clinic is placed in the static TabClinicDetailsActivity.Clinic before the
            // activity starts, so the new activity can read it.
            var item = _gmapHolder.GetSelectedHolder();
            if (item != null)
            {
                TabClinicDetailsActivity.Clinic = item.Item;
                StartActivity(typeof(TabClinicDetailsActivity));
            }
        }

        private void EtClinicOnTouch(object sender, View.TouchEventArgs e)
        {
            // Only the finger-up event acts, so one tap opens one dialog. The Dialog null check
            // opens the fragment only when it has no dialog already showing.
            if (e.Event.ActionMasked == MotionEventActions.Up)
            {
                if (SearchClinicDialog._dialogClinic != null && SearchClinicDialog._dialogClinic.Dialog == null)
                    SearchClinicDialog._dialogClinic.Show(FragmentManager, "dialog_tag");
            }
        }

        private void EtSpecialityOnTouch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.ActionMasked == MotionEventActions.Up)
            {
                // Same rule as the clinic field. Both fields use the tag "dialog_tag".
                if (SearchClinicDialog._dialogSpeciality != null && SearchClinicDialog._dialogSpeciality.Dialog == null)
                    SearchClinicDialog._dialogSpeciality.Show(FragmentManager, "dialog_tag");
            }
        }

        private void GmapholderOnOnMapInfoClusterClick(Java.Lang.Object marker)
        {
            // The Java marker object is cast to the holder type so its ModelClinics item can be
            // passed on like an info window click.
            var item = marker.JavaCast<GmapHolder<ModelClinics>.MapMarkerHolder>();
            if (item != null)
            {
                TabClinicDetailsActivity.Clinic = item.Item;
                StartActivity(typeof(TabClinicDetailsActivity));
            }
        }

        private void GmapholderOnOnMapInfoClusterGroupClick(List<ModelClinics> clinics)
        {
            // A clicked cluster group opens a chooser over the clinics in that group, but only
            // when ManagerClinic.ListModelClinics is not null. Choosing a clinic shows its name in
            // a message box.
            if (ManagerClinic.ListModelClinics != null)
            {
                var clinicSelectDialog = new ClinicSelectDialog(this, clinics);
                clinicSelectDialog.OnDialogCompleted += (senderObject, selectedClinic) =>
                {
                    StaticData.ShowMessageBox(this, selectedClinic.ClinicName, false);
                };
                clinicSelectDialog.Show(FragmentManager, "CLINIC_SELECT_DIALOG_TAG");
            }
        }
    }
}
