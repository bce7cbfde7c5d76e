/*
 * Android activity base that shows clinics on a Google map next to a doctor search form. The form
 * has a surname field, plus speciality and clinic fields that open multi-select dialogs when
 * tapped. OnCreate wires the views and copies the surname text into SearchDialog.TextSearch. It
 * then builds the advanced-search dialog lists and awaits SearchDialog.InitBaseParameters before
 * attaching close handlers to the speciality and clinic dialogs. Closing either dialog with OK
 * writes its selected names back into the matching field, and tapping a map info window opens the
 * details screen for that marker's clinic.
 */
using System;
using System.Net;
using Android.OS;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Droid.Core;
using Rennobex.Core.BusinessLayer;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Managers.Meta;
using Rennobex.Core.BusinessLayer.Models.Meta;
using Android.App;
using Android.Widget;
using Android.Text;
using Android.Gms.Maps;
using Android.Views;
using Android.Content;

namespace Rennobex.Droid
{
    /// <summary>
    /// Map activity for ModelClinics items. Subclasses must implement SetContentLayout, which
    /// OnCreate calls before any view lookup, and may override FillMapWithMarkers, which runs last
    /// in OnCreate.
    /// </summary>
    public abstract class GmapSearchDoctorActivityBase
        : GmapActivityBase<ModelClinics>, IOptionsMenuPreparation
    {
        protected DatePickerDialog _dpd;
        private EditText _textLastname;
        protected EditText _etSpeciality;
        protected EditText _etClinic;
        /// <summary>
        /// Placeholder text shown in the speciality field before any choice and given to the
        /// speciality dialog as its empty-data placeholder; both placeholders come from the same
        /// string resource.
        /// </summary>
        protected string _spSpecialityEmptyText;
        protected string _spClinicEmptyText;

        public abstract void SetContentLayout();

        protected GmapSearchDoctorActivityBase()
        {
        }

        public virtual void FillMapWithMarkers()
        {
        }

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The layout must be set first, otherwise the FindViewById calls below have no views
            // to find.
            SetContentLayout();
            _mapView = FindViewById<MapView>(Resource.Id.gmapviewSearch);

            _textLastname = FindViewById<EditText>(Resource.Id.etSearchLastname);

            // Every edit is copied into SearchDialog.TextSearch, so the typed surname is kept
            // outside this activity.
            _textLastname.TextChanged += delegate (object sender, TextChangedEventArgs e)
            {
                SearchDialog.TextSearch = _textLastname.Text;
            };

            // Restores the stored surname; the handler is already attached, so this assignment
            // also writes the same value back to TextSearch.
            _textLastname.Text = SearchDialog.TextSearch;

            _etSpeciality = FindViewById<EditText>(Resource.Id.etSearchSpeciality);
            _etClinic = FindViewById<EditText>(Resource.Id.etSearchClinic);

            // A MapView must receive the activity's lifecycle calls, starting with OnCreate and
            // the saved state.
            _mapView.OnCreate(savedInstanceState);

            _spSpecialityEmptyText = this.GetString(Resource.String.empty_attribute_search);
            _spClinicEmptyText = this.GetString(Resource.String.empty_attribute_search);

            _etSpeciality.Text = _spSpecialityEmptyText;
            _etClinic.Text = _spClinicEmptyText;

            // InitSearchDoctorDialog is async void and is not awaited, so it runs only up to its
            // first await before the next line starts, and the dialogs it builds may not exist
            // yet.
            InitSearchDoctorDialog();
            await SearchDialog.InitBaseParameters(this);
            // Placeholders and close handlers are attached only when both dialogs exist; if either
            // is null, neither dialog gets them.
            if (SearchDialog.DialogSpeciality != null && SearchDialog.DialogClinic != null)
            {
                SearchDialog.DialogSpeciality.EmptyDataPlaceholder = _spSpecialityEmptyText;
                SearchDialog.DialogClinic.EmptyDataPlaceholder = _spClinicEmptyText;
                SearchDialog.DialogSpeciality.OnClose += (MultiSelectDialog sender, bool isOk) =>
                {
                    if (isOk)
                    {
                        UpdateSearchFieldSpeciality();
                    }
                };
                SearchDialog.DialogClinic.OnClose += (sender, isOk) =>
                {
                    if (isOk)
                    {
                        UpdateSearchFieldClinic();
                    }
                };
            }
            _etSpeciality.Touch += ((object sender, View.TouchEventArgs e) =>
            {
                // Only the finger-up action of a touch reacts, so one tap opens the dialog once
                // rather than once per motion event.
                if (e.Event.ActionMasked == MotionEventActions.Up)
                {
                    // With no dialog, or a dialog whose list is empty, a short toast is shown
                    // instead.
                    if (SearchDialog.DialogSpeciality == null || SearchDialog.DialogSpeciality.ListEmpty)
                    {
                        Toast.MakeText(this, GetString(Resource.String.action_sort_not_available), ToastLength.Short).Show(); ;
                        return;
                    }
                    // Show is called only when the dialog reports Finished; otherwise the tap is
                    // ignored.
                    if (SearchDialog.DialogSpeciality.Finished)
                    {
                        SearchDialog.DialogSpeciality.SpinnerControl = null;
                        SearchDialog.DialogSpeciality.Show(FragmentManager, "dialog_fragment");
                    }
                }
            });

            _etClinic.Touch += ((object sender, View.TouchEventArgs e) =>
            {
                if (e.Event.ActionMasked == MotionEventActions.Up)
                {
                    if (SearchDialog.DialogClinic == null || SearchDialog.DialogClinic.ListEmpty)
                    {
                        Toast.MakeText(this, GetString(Resource.String.action_sort_not_available), ToastLength.Short).Show(); ;
                        return;
                    }
                    if (SearchDialog.DialogClinic.Finished)
                    {
                        SearchDialog.DialogClinic.SpinnerControl = null;
                        SearchDialog.DialogClinic.Show(FragmentManager, "dialog_fragment");
                    }
                }
            });

            // The selected marker's clinic is handed to TabClinicDetailsActivity through its
            // static Clinic property before that activity starts; with no selected holder the
            // click does nothing.
            _gmapHolder.OnMapInfoWindowClick += (object sender, GoogleMap.InfoWindowClickEventArgs arg) =>
            {
                GmapHolder<ModelClinics>.MapMarkerHolder holder = _gmapHolder.GetSelectedHolder();
                if (holder != null)
                {
                    TabClinicDetailsActivity.Clinic = holder.Item;
                    StartActivity(typeof(TabClinicDetailsActivity));
                }
            };
            FillMapWithMarkers();
        }

        /// <summary>
        /// Списки выбора расширенного поиска (SearchDoctorDialog).
        /// </summary>
        private async void InitSearchDoctorDialog()
        {
            string hint = GetString(Resource.String.spinner_no_selection);
            // These callbacks let SearchDoctorDialog push a surname back into this field and
            // rebuild the clinic list for the current SearchDialog.LocationId.
            SearchDoctorDialog.ReloadDoctorSurnameTextField = () => _textLastname.Text = SearchDoctorDialog.DoctorSurnameTextField;
            SearchDoctorDialog.ReloadClinics = InitSearchDoctorDialogClinics;
            ManagerDaysOfWeek.LoadDaysOfWeek();
            SearchDoctorDialog._dialogWeekday = new GenericMultiSelectDialog<ModelDayOfWeek>(this, ManagerDaysOfWeek.ListModelDayOfWeek, hint, true, false);
            InitSearchDoctorDialogClinics();
            // The speciality and service dialogs are created only when their load returns
            // HttpStatusCode.Accepted; any other status leaves the earlier dialog field unchanged.
            if (await ManagerListSpeciality.LoadData(false) == HttpStatusCode.Accepted)
            {
                SearchDoctorDialog._dialogSpeciality = new GenericMultiSelectDialog<ModelListSpeciality>(this, ManagerListSpeciality.ListModelSpeciality, hint, true, false);
            }

            if (await ManagerListService.LoadData(false) == HttpStatusCode.Accepted)
            {
                SearchDoctorDialog._dialogService = new GenericMultiSelectDialog<ModelListService>(this, ManagerListService.ListModelService, hint, true, false);
            }

            // The city list is reloaded when it is null or holds fewer than two entries. The city
            // dialog is then built whatever that load returned.
            if (ManagerLocationCity.ListCityLocation == null || ManagerLocationCity.ListCityLocation.Count < 2)
            {
                await ManagerLocationCity.LoadData();
            }

            SearchDoctorDialog._dialogCity = new GenericMultiSelectDialog<ModelLocationCity>(this, ManagerLocationCity.ListCityLocation, hint, false, false);
        }

        private async void InitSearchDoctorDialogClinics()
        {
            // Clinics are loaded for the current SearchDialog.LocationId. On any status other than
            // Accepted, the existing clinic dialog stays as it was.
            if (await ManagerListClinics.LoadData(false, SearchDialog.LocationId) == HttpStatusCode.Accepted)
            {
                SearchDoctorDialog._dialogClinic = new GenericMultiSelectDialog<ModelClinics>(this, ManagerListClinics.ListModelClinics, GetString(Resource.String.spinner_no_selection), true, false);
            }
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

            // Resets the static IsSearchClinic flag each time the activity returns to the
            // foreground.
            CoreStaticData.IsSearchClinic = false;

            ProgressSpinner.ShowDialog(this);

            ProgressSpinner.HideDialog();

            // clear searchbutton position
            if (_gmapHolder != null && _gmapHolder.IsMapReady)
            {
                // The search button position is cleared only once the map holder reports the map
                // ready.
                _gmapHolder.ClearSearchButtonPosition();
            }

            if (Parent != null)
            {
                // The options menu belongs to the hosting parent activity, so invalidating it
                // there makes the menu rebuild.
                Parent.InvalidateOptionsMenu();
            }
        }

        protected override void OnPostResume()
        {
            base.OnPostResume();
        }

        protected void UpdateSearchFieldSpeciality()
        {
            // The field shows the dialog's Names. It is cleared when no dialog exists, or when
            // Names equals the localised action_sort_all text, so that label is never shown as a
            // selection.
            if (SearchDialog.DialogSpecialityIsNull)
            {
                _etSpeciality.Text = string.Empty;
                return;
            }

            string res = SearchDialog.DialogSpeciality.Names;
            string selectAll = GetString(Resource.String.action_sort_all);
            if (string.Equals(res, selectAll))
            {
                _etSpeciality.Text = string.Empty;
                return;
            }

            _etSpeciality.Text = res;
        }

        protected void UpdateSearchFieldClinic()
        {
            // Same rules as the speciality field: empty with no dialog, empty when Names equals
            // the action_sort_all text, otherwise Names.
            if (SearchDialog.DialogClinicIsNull)
            {
                _etClinic.Text = string.Empty;
                return;
            }

            string res = SearchDialog.DialogClinic.Names;
            string selectAll = GetString(Resource.String.action_sort_all);
            if (string.Equals(res, selectAll))
            {
                _etClinic.Text = string.Empty;
                return;
            }

            _etClinic.Text = res;
        }

        protected void UpdateSearchFields()
        {
        }

        public void CreateOptionsMenu(IMenu menu)
        {
            // Reached through IOptionsMenuPreparation, so the hosting activity can fill its menu
            // from searchdoctor_menu.
            MenuInflater.Inflate(Resource.Menu.searchdoctor_menu, menu);
        }

        public void PrepareOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.searchdoctor_menu, menu);
        }

        public bool OptionsItemSelected(IMenuItem item)
        {
            // The search and sort dialogs both take the parent activity and are shown under the
            // same fragment tag; returning false leaves unmatched items to other handlers.
            if (item.ItemId == Resource.Id.menuSearch)
            {
                SearchDoctorDialog sdf = new SearchDoctorDialog(this.Parent);
                sdf.Show(FragmentManager, "dialog_fragment");
                return true;
            }
            if (item.ItemId == Resource.Id.menuSort)
            {
                new OrderSelectDialog(this.Parent).Show(FragmentManager, "dialog_fragment");
                return true;
            }
            return false;
        }
    }
}
