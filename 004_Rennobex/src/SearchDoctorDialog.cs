/*
 * Builds a modal Android search dialog for finding doctors and keeps every filter choice in static
 * properties, so the values outlive any single dialog instance and other screens can read them.
 * OnCreateDialog inflates the layout and wires each input field to a picker: shared multi-select
 * dialogs for speciality, clinic, service, weekday and city, lazily created numeric pickers for
 * time and price, and a new date picker on each touch. Each picker's completion handler writes the
 * chosen ids and names back into the static state and refreshes the matching field's text. OnStart
 * then attaches the button handlers. The search button runs SearchDialog.PerformSearch, refreshes
 * the map for phone or tablet, and only then dismisses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Managers.Meta;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.BusinessLayer.Models.Meta;
using Android.Content.Res;
using Rennobex.Core.BusinessLayer.Managers;
using Android.Preferences;

namespace Rennobex.Droid
{
    /// <summary>
    /// A DialogFragment whose filter state is almost entirely static, so two instances read and
    /// write the same selections.
    /// </summary>
    public class SearchDoctorDialog : DialogFragment
    {
        const string _Tag = "dialog_fragment";

        /// <summary>
        /// Called after the user picks a different city. It has no null check, so it must be
        /// assigned before a city change can happen.
        /// </summary>
        public static Action ReloadClinics { get; set; }

        /// <summary>
        /// Invoked on every keystroke in the surname field with no null check, so it must be
        /// assigned before the dialog is shown.
        /// </summary>
        public static Action ReloadDoctorSurnameTextField { get; set; }
        protected EditText _etDoctorSurname;
        /// <summary>
        /// Holds the surname text across dialog instances; the field is filled from it each time
        /// the dialog is created.
        /// </summary>
        public static string DoctorSurnameTextField { get; set; }

        /// <summary>
        /// Each ListId property holds the selected ids joined with "," and no spaces. The matching
        /// Names property holds display names joined with ", ". Both are empty when nothing is
        /// selected.
        /// </summary>
        public static string SpecialityListId { get; set; }
        public static string SpecialitiesNames { get; set; }
        /// <summary>
        /// The static multi-select dialogs are dereferenced without a null check by the Init
        /// methods in OnCreateDialog, so each must be assigned before the dialog is created.
        /// </summary>
        public static GenericMultiSelectDialog<ModelListSpeciality> _dialogSpeciality { get; set; }
        protected EditText _etSpeciality;

        public static string ClinicsListId { get; set; }
        public static string ClinicsNames { get; set; }
        public static GenericMultiSelectDialog<ModelClinics> _dialogClinic { get; set; }
        protected EditText _etClinic;

        public static string ServicesListId { get; set; }
        public static string ServicesNames { get; set; }
        public static GenericMultiSelectDialog<ModelListService> _dialogService { get; set; }
        protected EditText _etService;

        public static string DaysOfWeekListId { get; set; }
        public static string DayOfWeekNames { get; set; }
        public static GenericMultiSelectDialog<ModelDayOfWeek> _dialogWeekday { get; set; }
        protected EditText _etDaysOfWeek;

        protected EditText _etDateStart;
        protected EditText _etDateEnd;

        protected EditText _etTimeStart;
        protected EditText _etTimeEnd;

        protected EditText _etPriceMin;
        protected EditText _etPriceMax;

        public static string CityName { get; set; }
        public static GenericMultiSelectDialog<ModelLocationCity> _dialogCity { get; set; }
        protected EditText _etCity;
        /// <summary>
        /// Id of the city this dialog last applied. It is copied from SearchDialog.LocationId on
        /// each OnCreateDialog and compared with the picked city to detect a change.
        /// </summary>
        private static int locationId;

        /// <summary>
        /// Time and price ranges shared with the From/To numeric pickers, which receive the same
        /// wrapper instance and edit its start and end values.
        /// </summary>
        public static NumbersWrapper Time { get { return _time; } }
        public static NumbersWrapper Price { get { return _price; } }

        public static DateTime DateStart { get; set; }
        public static DateTime DateEnd { get; set; }

        /// <summary>
        /// Each get returns a new wrapper: time 0 to 24 and price 0 to 10. Price is shown
        /// multiplied by 1000, so the default reads 0 to 10000.
        /// </summary>
        private static NumbersWrapper TimeDefaultValue { get { return new NumbersWrapper(0, 24); } }
        private static NumbersWrapper PriceDefaultValue { get { return new NumbersWrapper(0, 10); } }
        private static NumbersWrapper _time;
        private static NumbersWrapper _price;

        /// <summary>
        /// Created on the first touch and reused afterwards; a later touch re-shows one only after
        /// its Finished flag is set.
        /// </summary>
        private NumericDialogFragmentFrom _dialogTimeStart;
        private NumericDialogFragmentTo _dialogTimeEnd;
        private Numeric1000DialogFragmentFrom _dialogPriceMin;
        private Numeric1000DialogFragmentTo _dialogPriceMax;

        private Activity _activity;
        private AlertDialog _dialog;
        private bool _isLoading;

        /// <summary>
        /// Placeholder texts shown when a multi-select has no selection; all four are set to the
        /// same "search all" string in OnCreateDialog.
        /// </summary>
        public static string _etDayOfWeekEmptyText { get; set; }
        public static string _etServiceEmptyText { get; set; }
        public static string _etClinicEmptyText { get; set; }
        public static string _etSpecialityEmptyText { get; set; }

        /// <summary>
        /// Leaves all static state untouched and _activity null, so OnCreateDialog falls back to
        /// the fragment's own Activity.
        /// </summary>
        public SearchDoctorDialog()
        {
        }

        /// <summary>
        /// Resets dates to today and tomorrow and the time and price ranges to their defaults.
        /// Other static selections such as speciality or clinic are kept.
        /// </summary>
        public SearchDoctorDialog(Activity act)
        {
            _activity = act;
            DateStart = DateTime.Today;
            DateEnd = DateTime.Today.AddDays(1);
            _time = TimeDefaultValue;
            _price = PriceDefaultValue;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // Covers instances created through the parameterless constructor, where no activity
            // was passed in.
            _activity = _activity ?? this.Activity;
            var dialogBuilder = new AlertDialog.Builder(this.Activity);

            var view = Activity.LayoutInflater.Inflate(Resource.Layout.search_dialog_doctor, null);
            // Focus is moved to this layout so the input fields do not start focused.
            var ln = view.FindViewById<LinearLayout>(Resource.Id.search_dialog_doctor_line_focus);
            ln.RequestFocus();

            _etDaysOfWeek = view.FindViewById<EditText>(Resource.Id.search_doctor_et_day_of_week);
            _etService = view.FindViewById<EditText>(Resource.Id.search_doctor_et_service);
            _etClinic = view.FindViewById<EditText>(Resource.Id.search_doctor_et_clinic);
            _etDoctorSurname = view.FindViewById<EditText>(Resource.Id.search_doctor_et_doctor_surname);
            _etSpeciality = view.FindViewById<EditText>(Resource.Id.search_doctor_et_speciality);

            _etDayOfWeekEmptyText = _activity.GetString(Resource.String.search_all);
            _etServiceEmptyText = _activity.GetString(Resource.String.search_all);
            _etClinicEmptyText = _activity.GetString(Resource.String.search_all);
            _etSpecialityEmptyText = _activity.GetString(Resource.String.search_all);
            #region Doctor
            _etDoctorSurname = view.FindViewById<EditText>(Resource.Id.search_doctor_et_doctor_surname);
            // The text is set before the TextChanged handler is attached, so restoring the saved
            // value does not trigger the reload callback.
            _etDoctorSurname.Text = DoctorSurnameTextField;
            _etDoctorSurname.TextChanged += (sender, e) =>
            {
                DoctorSurnameTextField = _etDoctorSurname.Text;
                ReloadDoctorSurnameTextField();
            };
            #endregion
            #region Speciality selector
            // The completion handler is attached first; the field text is then set from the stored
            // names or the empty placeholder.
            InitSpecialitiesDataSource();
            UpdateChooseSpecialitiesSpinner();
            _etSpeciality.Touch += (sender, e) =>
            {
                // Opens only on finger release, and only while the fragment has no dialog of its
                // own, so repeated touches do not show it twice.
                if (e.Event.ActionMasked == MotionEventActions.Up && _dialogSpeciality != null &&
                    _dialogSpeciality.Dialog == null)
                {
                    _dialogSpeciality.Show(FragmentManager, "dialog_tag");
                }
            };
            #endregion
            #region Clinic selector
            InitClinicsDataSource();
            UpdateChooseClinicsSpinner();
            _etClinic.Touch += (sender, e) =>
            {
                if (e.Event.ActionMasked == MotionEventActions.Up && _dialogClinic != null &&
                    _dialogClinic.Dialog == null)
                {
                    _dialogClinic.Show(FragmentManager, "dialog_tag");
                }
            };
            #endregion
            #region Service selector
            InitServicesDataSource();
            UpdateChooseServicesSpinner();
            _etService.Touch += (sender, e) =>
            {
                if (e.Event.ActionMasked == MotionEventActions.Up && _dialogService != null &&
                    _dialogService.Dialog == null)
                {
                    _dialogService.Show(FragmentManager, "dialog_tag");
                }
            };
            #endregion
            #region Location selector
            _etCity = view.FindViewById<EditText>(Resource.Id.search_doctor_et_city);
            // Starts from the location chosen in the general search dialog, so both dialogs begin
            // with the same city.
            locationId = SearchDialog.LocationId;
            FillLocations();
            _etCity.Touch += (sender, e) =>
            {
                if (e.Event.ActionMasked == MotionEventActions.Up && _dialogCity != null &&
                    _dialogCity.Dialog == null)
                {
                    // Pre-selects the current city's position before showing the list.
                    _dialogCity.CurrentIndex = StaticData.GetPositionOfCurrentCity(false);
                    _dialogCity.Show(FragmentManager, "dialog_tag");
                }
            };
            #endregion
            #region DayOfWeek selector
            InitDaysOfWeekDataSource();
            UpdateChooseDaysOfWeekSpinner();
            _etDaysOfWeek.Touch += (sender, e) =>
            {
                if (e.Event.ActionMasked == MotionEventActions.Up && _dialogWeekday != null &&
                    _dialogWeekday.Dialog == null)
                {
                    _dialogWeekday.Show(FragmentManager, "dialog_tag");
                }
            };
            #endregion
            #region Time
            _etTimeStart = view.FindViewById<EditText>(Resource.Id.search_doctor_time_start);
            _etTimeEnd = view.FindViewById<EditText>(Resource.Id.search_doctor_time_end);
            // Time start
            _etTimeStart.Touch += (sender, e) =>
            {
                if (e.Event.ActionMasked == MotionEventActions.Up)
                {
                    // The first touch creates and shows the picker. Later touches re-initialise
                    // and show it only once Finished is set; otherwise the touch is ignored.
                    if (this._dialogTimeStart == null)
                    {
                        // Passing the shared _time wrapper lets the From and To pickers edit the
                        // two ends of the same range.
                        this._dialogTimeStart = new NumericDialogFragmentFrom(_activity, _etTimeStart, _time, _activity.GetString(Resource.String.search_doctor_empty_time));
                        _dialogTimeStart.Show(_activity.FragmentManager, Tag);
                    }
                    else if (this._dialogTimeStart.Finished)
                    {
                        this._dialogTimeStart.Reinit();
                        _dialogTimeStart.Show(_activity.FragmentManager, Tag);
                    }
                }
            };
            // Time end
            _etTimeEnd.Touch += (sender, e) =>
            {
                if (e.Event.ActionMasked == MotionEventActions.Up)
                {
                    if (this._dialogTimeEnd == null)
                    {
                        this._dialogTimeEnd = new NumericDialogFragmentTo(_activity, _etTimeEnd, _time, _activity.GetString(Resource.String.search_doctor_empty_time));
                        _dialogTimeEnd.Show(_activity.FragmentManager, Tag);
                    }
                    else if (this._dialogTimeEnd.Finished)
                    {
                        this._dialogTimeEnd.Reinit();
                        _dialogTimeEnd.Show(_activity.FragmentManager, Tag);
                    }
                }
            };
            #endregion
            #region Date
            _etDateStart = view.FindViewById<EditText>(Resource.Id.search_doctor_date_start);
            _etDateEnd = view.FindViewById<EditText>(Resource.Id.search_doctor_date_end);
            //Date start
            _etDateStart.Touch += (sender, e) =>
            {
                if (e.Event.ActionMasked == MotionEventActions.Up)
                {
                    // A fresh picker is built on every release, seeded with the current DateStart.
                    var dialog = new DatePickerDialogFragment(_activity, DateStart);
                    dialog.OnDialogCompleted += (senderObject, date) =>
                    {
                        // The clear flag in StaticData decides whether this date or the "all
                        // dates" text is shown when the dialog is rebuilt.
                        StaticData.DateStartIsClear = false;
                        DateStart = date;
                        _etDateStart.Text = DateStart.ToShortDateString();
                    };
                    dialog.OnDialogClear += (senderObject) =>
                    {
                        // Clearing keeps the previous DateStart value and only marks it as unused
                        // through the flag.
                        StaticData.DateStartIsClear = true;
                        _etDateStart.Text = GetString(Resource.String.search_all_dates);
                    };
                    dialog.Show(_activity.FragmentManager, Tag);
                }
            };
            //Date end
            _etDateEnd.Touch += (sender, e) =>
            {
                if (e.Event.ActionMasked == MotionEventActions.Up)
                {
                    var dialog = new DatePickerDialogFragment(_activity, DateEnd);
                    dialog.OnDialogCompleted += (senderObject, date) =>
                    {
                        StaticData.DateEndIsClear = false;
                        DateEnd = date;
                        _etDateEnd.Text = DateEnd.ToShortDateString();
                    };
                    dialog.OnDialogClear += (senderObject) =>
                    {
                        StaticData.DateEndIsClear = true;
                        _etDateEnd.Text = GetString(Resource.String.search_all_dates);
                    };
                    dialog.Show(_activity.FragmentManager, Tag);
                }
            };
            #endregion
            #region Price
            _etPriceMin = view.FindViewById<EditText>(Resource.Id.search_doctor_price_min);
            _etPriceMax = view.FindViewById<EditText>(Resource.Id.search_doctor_price_max);
            //Price from
            _etPriceMin.Touch += (sender, e) =>
            {
                if (e.Event.ActionMasked == MotionEventActions.Up)
                {
                    if (_dialogPriceMin == null)
                    {
                        _dialogPriceMin = new Numeric1000DialogFragmentFrom(_activity, _etPriceMin, _price, GetString(Resource.String.any_price_min));
                        _dialogPriceMin.Show(_activity.FragmentManager, Tag);
                    }
                    else if (_dialogPriceMin.Finished)
                    {
                        _dialogPriceMin.Reinit();
                        _dialogPriceMin.Show(_activity.FragmentManager, Tag);
                    }
                }
            };
            _etPriceMax.Touch += (sender, e) =>
            {
                if (e.Event.ActionMasked == MotionEventActions.Up)
                {
                    if (_dialogPriceMax == null)
                    {
                        _dialogPriceMax = new Numeric1000DialogFragmentTo(_activity, _etPriceMax, _price, GetString(Resource.String.any_price_max));
                        _dialogPriceMax.Show(_activity.FragmentManager, Tag);
                    }
                    else if (_dialogPriceMax.Finished)
                    {
                        _dialogPriceMax.Reinit();
                        _dialogPriceMax.Show(_activity.FragmentManager, Tag);
                    }
                }
            };
            #endregion
            // Restores the date fields from the static state: either the short date or the "all
            // dates" text when the clear flag is set.
            if (!StaticData.DateStartIsClear)
            {
                _etDateStart.Text = DateStart.ToShortDateString();
            }
            else
            {
                _etDateStart.Text = GetString(Resource.String.search_all_dates);
            }

            if (!StaticData.DateEndIsClear)
            {
                _etDateEnd.Text = DateEnd.ToShortDateString();
            }
            else
            {
                _etDateEnd.Text = GetString(Resource.String.search_all_dates);
            }
            _etTimeStart.Text = _time.ValueStart.ToString();
            _etTimeEnd.Text = _time.ValueEnd.ToString();
            // Price is stored in thousands. For example, a range of 0 to 10 appears as "0" and
            // "10000".
            _etPriceMin.Text = (_price.ValueStart * 1000).ToString();
            _etPriceMax.Text = (_price.ValueEnd * 1000).ToString();

            // Null listeners here; the real handlers are attached to the buttons in OnStart.
            dialogBuilder.SetView(view)
                .SetNegativeButton(GetString(Resource.String.cancel), (EventHandler<DialogClickEventArgs>)null)
                .SetPositiveButton(GetString(Resource.String.search), (EventHandler<DialogClickEventArgs>)null);
            // Kept in a field because OnStart needs it to look up the buttons and the handlers
            // need it to dismiss.
            _dialog = dialogBuilder.Create();
            return _dialog;
        }

        /// <summary>
        /// The buttons can be fetched only once the dialog has started, which is why wiring happens
        /// here rather than in OnCreateDialog.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            // Removing before adding keeps exactly one subscription when OnStart runs more than
            // once for the same dialog.
            _dialog.GetButton((int)DialogButtonType.Negative).Click -= new EventHandler(DoCancel);
            _dialog.GetButton((int)DialogButtonType.Negative).Click += new EventHandler(DoCancel);
            _dialog.GetButton((int)DialogButtonType.Positive).Click -= new EventHandler(DoSearchDoctor);
            _dialog.GetButton((int)DialogButtonType.Positive).Click += new EventHandler(DoSearchDoctor);
        }

        /// <summary>
        /// Awaits the search before refreshing the map, so the map reflects the new results. The
        /// dialog stays open until the search finishes.
        /// </summary>
        public async void DoSearchDoctor(object sender, EventArgs e)
        {
            await SearchDialog.PerformSearch(_activity, false, true, false, false);
            // Phone and tablet layouts use different map activities, each with its own static
            // refresh action.
            if (!HomeScreen.IsTablet)
            {
                GmapSearchExpertActivity.FillMapActionWithZoom();
            }
            else
            {
                GmapSearchExpertTabletActivity.FillMapTabletAction();
            }
            // Dismissed after the search, because these buttons' own handlers do not close the
            // dialog.
            _dialog.Dismiss();
        }

        public void DoCancel(object sender, EventArgs e)
        {
            _dialog.Dismiss();
        }


        #region Days of week
        /// <summary>
        /// Shows the joined weekday names, or the "search all" placeholder when none are selected.
        /// </summary>
        private void UpdateChooseDaysOfWeekSpinner()
        {
            if (!string.IsNullOrEmpty(DayOfWeekNames))
            {
                _etDaysOfWeek.Text = DayOfWeekNames;
            }
            else
            {
                _etDaysOfWeek.Text = _etDayOfWeekEmptyText;
            }
        }
        /// <summary>
        /// Adds a completion handler to the shared weekday dialog. The handler stores the ids and
        /// names and then refreshes the field.
        /// </summary>
        private void InitDaysOfWeekDataSource()
        {
            #region Init Dialogs

            _dialogWeekday.OnDialogCompleted +=
                delegate (GenericMultiSelectDialog<ModelDayOfWeek> sender, IList<ModelDayOfWeek> selectedItems)
                {
                    if (selectedItems.Count > 0)
                    {
                        var names = selectedItems.Select(x => x.DayOfWeek).Aggregate((x, y) => (x + ", " + y));
                        // For example, picking items with ids 1 and 5 and names "Mon" and "Fri"
                        // stores "1,5" and "Mon, Fri".
                        DaysOfWeekListId = string.Join(",", selectedItems.Select(x => x.DayOfWeekId));
                        DayOfWeekNames = string.Join(", ", selectedItems.Select(x => x.DayOfWeek));
                    }
                    else
                    {
                        // An empty selection clears both values, so the field falls back to the
                        // placeholder.
                        DaysOfWeekListId = string.Empty;
                        DayOfWeekNames = string.Empty;
                    }
                    UpdateChooseDaysOfWeekSpinner();
                };

            #endregion
        }
        #endregion

        #region Services
        /// <summary>
        /// Shows the joined service names, or the "search all" placeholder when nothing is
        /// selected.
        /// </summary>
        private void UpdateChooseServicesSpinner()
        {
            if (!string.IsNullOrEmpty(ServicesNames))
            {
                _etService.Text = ServicesNames;
            }
            else
            {
                _etService.Text = _etServiceEmptyText;
            }
        }

        /// <summary>
        /// Same pattern as weekdays: ServiceId values are joined with "," and ServiceName values
        /// with ", ", and an empty selection clears both.
        /// </summary>
        private void InitServicesDataSource()
        {
            #region Init Dialogs
            _dialogService.OnDialogCompleted +=
                delegate (GenericMultiSelectDialog<ModelListService> sender, IList<ModelListService> selectedItems)
                {
                    if (selectedItems.Count > 0)
                    {
                        var names = selectedItems.Select(x => x.ServiceName).Aggregate((x, y) => (x + ", " + y));
                        ServicesListId = string.Join(",", selectedItems.Select(x => x.ServiceId));
                        ServicesNames = string.Join(", ", selectedItems.Select(x => x.ServiceName));
                    }
                    else
                    {
                        ServicesListId = string.Empty;
                        ServicesNames = string.Empty;
                    }
                    UpdateChooseServicesSpinner();
                };
            #endregion
        }
        #endregion

        #region Clinics

        /// <summary>
        /// Shows the joined clinic names, or the "search all" placeholder when nothing is selected.
        /// </summary>
        private void UpdateChooseClinicsSpinner()
        {
            if (!string.IsNullOrEmpty(ClinicsNames))
            {
                _etClinic.Text = ClinicsNames;
            }
            else
            {
                _etClinic.Text = _etClinicEmptyText;
            }
        }

        /// <summary>
        /// Same pattern, using ClinicId and Name. A city change clears these values again in
        /// FillLocations.
        /// </summary>
        private void InitClinicsDataSource()
        {
            #region Init Dialogs
            _dialogClinic.OnDialogCompleted +=
                delegate (GenericMultiSelectDialog<ModelClinics> sender, IList<ModelClinics> selectedItems)
                {
                    if (selectedItems.Count > 0)
                    {
                        var names = selectedItems.Select(x => x.Name).Aggregate((x, y) => (x + ", " + y));
                        ClinicsListId = string.Join(",", selectedItems.Select(x => x.ClinicId));
                        ClinicsNames = string.Join(", ", selectedItems.Select(x => x.Name));
                    }
                    else
                    {
                        ClinicsListId = string.Empty;
                        ClinicsNames = string.Empty;
                    }
                    UpdateChooseClinicsSpinner();
                };
            #endregion
        }
        #endregion

        #region Specialities
        /// <summary>
        /// Shows the joined speciality names, or the "search all" placeholder when nothing is
        /// selected.
        /// </summary>
        private void UpdateChooseSpecialitiesSpinner()
        {
            if (!string.IsNullOrEmpty(SpecialitiesNames))
            {
                _etSpeciality.Text = SpecialitiesNames;
            }
            else
            {
                _etSpeciality.Text = _etSpecialityEmptyText;
            }
        }

        /// <summary>
        /// Same pattern, using SpecialityId and SpecialityName.
        /// </summary>
        private void InitSpecialitiesDataSource()
        {
            #region Init Dialogs
            _dialogSpeciality.OnDialogCompleted +=
                delegate (GenericMultiSelectDialog<ModelListSpeciality> sender, IList<ModelListSpeciality> selectedItems)
                {
                    if (selectedItems.Count > 0)
                    {
                        var names = selectedItems.Select(x => x.SpecialityName).Aggregate((x, y) => (x + ", " + y));
                        SpecialityListId = string.Join(",", selectedItems.Select(x => x.SpecialityId));
                        SpecialitiesNames = string.Join(", ", selectedItems.Select(x => x.SpecialityName));
                    }
                    else
                    {
                        SpecialityListId = string.Empty;
                        SpecialitiesNames = string.Empty;
                    }
                    UpdateChooseSpecialitiesSpinner();
                };
            #endregion
        }


        #endregion

        #region Locations
        /// <summary>
        /// Shows the current city's name, or an empty string when there is no current city or it
        /// has no name.
        /// </summary>
        private void UpdateChooseCitySpinner()
        {
            if (ManagerLocationCity.CurrentLocationCity != null && !string.IsNullOrEmpty(ManagerLocationCity.CurrentLocationCity.LocationName))
            {
                _etCity.Text = ManagerLocationCity.CurrentLocationCity.LocationName;
            }
            else
            {
                _etCity.Text = String.Empty;
            }
        }

        private void FillLocations()
        {
            // Resolves the current city from locationId in the shared city list.
            ManagerLocationCity.CurrentLocationCity = ManagerLocationCity.ListCityLocation.FirstOrDefault(l => l.LocationId == locationId);
            if (ManagerLocationCity.CurrentLocationCity == null)
            {
                // If no city matches that id, the whole-country entry is used instead.
                ManagerLocationCity.CurrentLocationCity = ManagerLocationCity.ListCityLocation.FirstOrDefault(l => l.LocationId == ManagerLocationCity.AllCountryLocationId);
            }

            // When neither lookup succeeds, no completion handler is attached, so picking a city
            // has no effect here.
            if (ManagerLocationCity.CurrentLocationCity != null)
            {
                int checkedIndex = ManagerLocationCity.ListCityLocation.IndexOf(ManagerLocationCity.CurrentLocationCity);

                _dialogCity.OnDialogCompleted +=
                    delegate (GenericMultiSelectDialog<ModelLocationCity> sender, IList<ModelLocationCity> selectedItem)
                    {
                        // Only the first selected item is used, because a single city is applied.
                        if (selectedItem != null && selectedItem.Count > 0)
                        {
                            ManagerLocationCity.CurrentLocationCity = selectedItem[0];
                            // Nothing beyond the field text changes when the same city is picked
                            // again.
                            if ((locationId != ManagerLocationCity.CurrentLocationCity.LocationId))
                            {
                                locationId = ManagerLocationCity.CurrentLocationCity.LocationId;
                                SettingsDataContext.CurrentLocationId = locationId;
                                // The change is pushed to SearchDialog only when it differs. The
                                // cached data managers are then dropped and the clinic selection
                                // cleared, because the clinics belong to the previous city.
                                if (locationId != SearchDialog.LocationId)
                                {
                                    SearchDialog.LocationId = locationId;
                                    SearchDialog.ExpertDataManager = null;
                                    SearchDialog.ClinicDataManager = null;
                                    ClinicsListId = string.Empty;
                                    ClinicsNames = string.Empty;
                                    // Reloads the clinic list for the new city, then resets the
                                    // clinic field to its placeholder.
                                    ReloadClinics();
                                    UpdateChooseClinicsSpinner();
                                }
                            }

                            UpdateChooseCitySpinner();
                        }
                    };
            }
            // Sets the initial field text whether or not a current city was found.
            UpdateChooseCitySpinner();
        }
        #endregion

    }
}
