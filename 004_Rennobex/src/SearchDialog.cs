/*
 * Builds the doctor search form and holds the search state and search routines that other screens
 * share. Most values are static, so dates, ranges, selected specialities, services and clinics,
 * surname text and location outlive any one dialog instance and feed later searches.
 * OnCreateDialog binds each field to a picker fragment or to a MultiSelectDialog filled by the
 * Init methods, and its positive button runs PerformSearch. PerformSearch and PerformSearchClinic
 * build a data manager from default ranges or from values held by other search dialogs, await the
 * request, and pass the outcome to an ISearchResultPresenter found through the calling activity.
 */
using Rennobex.Core;
using Rennobex.Core.BusinessLayer.Contracts;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Droid.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;

namespace Rennobex.Droid
{
    /// <summary>
    /// Fragment for the search form; it keeps the activity given to its constructor and shows every
    /// child picker through that activity's FragmentManager under the shared Tag.
    /// </summary>
    public class SearchDialog : DialogFragment
    {
        /// <summary>
        /// Host activity used for child pickers, toasts, string lookups and location spinner
        /// adapters, including inside callbacks that run after OnCreateDialog returns.
        /// </summary>
        private readonly Activity _activity;
        private EditText _etSpeciality;
        private EditText _etService;
        private EditText _etClinic;
        private EditText _etDateStart;
        private EditText _etDateEnd;
        private EditText _etTimeStart;
        private EditText _etTimeEnd;
        private EditText _etPriceMin;
        private EditText _etPriceMax;
        private EditText _etExperienceStart;
        private EditText _etExperienceEnd;
        private EditText _textLastname;

        /// <summary>
        /// Range holders shared by reference with the numeric picker fragments, which read and
        /// change them; the constructor swaps in fresh defaults, so each new SearchDialog starts
        /// with default ranges.
        /// </summary>
        private static NumbersWrapper _time;
        private static NumbersWrapper _experience;
        private static NumbersWrapper _price;

        /// <summary>
        /// One tag is used for every child fragment this class shows, including date pickers and
        /// multi-select dialogs.
        /// </summary>
        public const string Tag = "dialog_fragment";

        /// <summary>
        /// Picker fragments are created on the first tap on their field and reused on later taps
        /// through Reinit.
        /// </summary>
        private NumericDialogFragmentFrom _dialogTimeStart;
        private NumericDialogFragmentTo _dialogTimeEnd;
        private NumericDialogFragmentFrom _dialogExperienceFrom;
        private NumericDialogFragmentTo _dialogExperienceTo;
        private Numeric1000DialogFragmentFrom _dialogPriceMin;
        private Numeric1000DialogFragmentTo _dialogPriceMax;

        public static ManagerExpert MedicalTourismExpertDataManager { get; set; }
        /// <summary>
        /// Replaced by every PerformSearch call; its Data holds the records of the latest doctor
        /// search for the presenter to read.
        /// </summary>
        public static ManagerExpert ExpertDataManager { get; set; }
        /// <summary>
        /// Replaced by every PerformSearchClinic call, so its Data always belongs to the latest
        /// clinic search.
        /// </summary>
        public static ManagerClinicSearch ClinicDataManager { get; set; }

        public static NumbersWrapper Time
        {
            get { return _time; }
        }

        public static NumbersWrapper Experience
        {
            get { return _experience; }
        }

        public static NumbersWrapper Price
        {
            get { return _price; }
        }

        /// <summary>
        /// Multi-select dialogs are static and built once by the Init methods, then reused by every
        /// form instance; each stays null until its list loads with at least one entry.
        /// </summary>
        private static MultiSelectDialog _dialogClinic;
        private static MultiSelectDialog _dialogSpeciality;
        private static MultiSelectDialog _dialogService;
        private static MultiSelectDialog _dialogCountry;

        private static bool _withPhoto;
        public static bool WithPhoto
        {
	        get { return _withPhoto;}
        }

        private static string _textSearch;
        public static string TextSearch
        {
            get { return _textSearch; }
            set { _textSearch = value; }
        }

        /// <summary>
        /// Resets the three ranges on each construction: time 0 to 24, experience 0 to 50, price 0
        /// to 10.
        /// </summary>
        public SearchDialog(Activity act)
        {
            _activity = act;
            _time = TimeDefaultValue;
            _experience = ExperienceDefaultValue;
            _price = PriceDefaultValue;
        }

        /// <summary>
        /// Runs once per process: the last search counts as simple, sortOrder starts at 2, and the
        /// date range runs from today to tomorrow.
        /// </summary>
        static SearchDialog()
        {
            _wasLastSearchSimple = true;
            sortOrder = 2;
            DateStart = DateTime.Today;
            DateEnd = DateTime.Today.AddDays(1);
        }

        /// <summary>
        /// Вид последнего поиска клиник (SearchTypeEnum).
        /// </summary>
        public static int SearchType { get; set; }

        /// <summary>
        /// The search calls and spinner helpers in this class read and write ApiHelper.SortOrder,
        /// not this field.
        /// </summary>
        private static int sortOrder;
        public static int SortOrder
        {
	        get { return sortOrder;}
	        set { sortOrder = value;}
        }

        /// <summary>
        /// Sent to ManagerExpert in the two non-tourism doctor searches; FromSpinnerOrderDirection
        /// sets it back to 0.
        /// </summary>
        private static int sortDirection;
        public static int SortDirection
        {
	        get { return sortDirection;}
	        set { sortDirection = value;}
        }

        /// <summary>
        /// Chosen city location; the clinic dialog is built for it, simple and parameterized
        /// searches send it, and the location spinner updates it.
        /// </summary>
        private static int locationId;
        public static int LocationId
        {
	        get { return locationId;}
	        set { locationId = value;}
        }

        public static MultiSelectDialog DialogClinic
        {
            get { return _dialogClinic; }
        }

        public static MultiSelectDialog DialogSpeciality
        {
            get { return _dialogSpeciality; }
        }

        public static MultiSelectDialog DialogService
        {
            get { return _dialogService; }
        }

        public static MultiSelectDialog DialogCountry
        {
            get { return _dialogCountry; }
        }

        /// <summary>
        /// These null checks are the load triggers: the Init methods and OnCreateDialog fetch a
        /// list only while its dialog is still null.
        /// </summary>
        public static bool DialogClinicIsNull
        {
            get { return _dialogClinic == null; }
        }

        public static bool DialogSpecialityIsNull
        {
            get { return _dialogSpeciality == null; }
        }

        public static bool DialogServiceIsNull
        {
            get { return _dialogService == null; }
        }

        public static bool DialogCountryIsNull
        {
            get { return _dialogCountry == null; }
        }

        /// <summary>
        /// Written by the date pickers in OnCreateDialog and sent by the doctor searches that use
        /// this class's own dates.
        /// </summary>
        public static DateTime DateStart { get; set; }
        public static DateTime DateEnd { get; set; }

        /// <summary>
        /// Each read returns a new wrapper, so a caller that changes one never changes the default
        /// seen by others.
        /// </summary>
        private static NumbersWrapper TimeDefaultValue
        {
            get
            {
                return new NumbersWrapper(0, 24);
            }
        }

        private static NumbersWrapper ExperienceDefaultValue
        {
            get
            {
                return new NumbersWrapper(0, 50);
            }
        }

        /// <summary>
        /// Price is counted in thousands: the searches multiply by 1000, so the default 0 to 10 is
        /// sent as 0 to 10000.
        /// </summary>
        private static NumbersWrapper PriceDefaultValue
        {
            get
            {
                return new NumbersWrapper(0, 10);
            }
        }

        /// <summary>
        /// True while InitBaseParameters is loading, so calls made during that time return at once
        /// and start no second load.
        /// </summary>
        public static bool BaseParametersIniting { get; private set; }

        /// <summary>
        /// Builds the country dialog the first time a non-empty list loads; an empty list leaves it
        /// null, so the next call tries again. InitBaseParameters does not load countries.
        /// </summary>
        public static async Task InitCountriesParameters(Activity activity)
        {
            if (DialogCountryIsNull)
            {
                var listResult = await MultiSelectDialog.LoadDataGetResult(new ManagerCountry());
                if (listResult.Any())
                {
                    _dialogCountry = new MultiSelectDialog(activity, activity.GetString(Resource.String.searchCountryTitle), listResult, 0);
                }
            }
        }

        /// <summary>
        /// Same load-once pattern for services: nothing is fetched once the dialog exists, and an
        /// empty result leaves it null for a retry.
        /// </summary>
        public static async Task InitServicesParameters(Activity activity)
        {
            if (DialogServiceIsNull)
            {
                var listResult = await MultiSelectDialog.LoadDataGetResult(new ManagerServices());
                if (listResult.Any())
                {
                    _dialogService = new MultiSelectDialog(activity, activity.GetString(Resource.String.searchServiceTitle), listResult, 0);
                }
            }
        }

        /// <summary>
        /// Same pattern for clinics; the dialog is built for the current LocationId, and
        /// OnCreateDialog rebuilds it when the location changes.
        /// </summary>
        public static async Task InitClinicsParameters(Activity activity)
        {
            if (DialogClinicIsNull)
            {
                var listResult = await MultiSelectDialog.LoadDataGetResult(new ManagerClinic());
                if (listResult.Any())
                {
                    _dialogClinic = new MultiSelectDialog(activity, activity.GetString(Resource.String.dialogClinicTitle), listResult, SearchDialog.LocationId);
                }
            }
        }

        /// <summary>
        /// Same pattern for specialities; an empty list leaves the dialog null.
        /// </summary>
        public static async Task InitSpecialitiesParameters(Activity activity)
        {
            if (DialogSpecialityIsNull)
            {
                var listResult = await MultiSelectDialog.LoadDataGetResult(new ManagerSpeciality());
                if (listResult.Any())
                {
                    _dialogSpeciality = new MultiSelectDialog(activity, activity.GetString(Resource.String.dialogSpecialityTitle), listResult, 0);
                }
            }
        }

        /// <summary>
        /// Инициализация основных параметров поиска.
        /// </summary>
        /// <param name="activity">The activity context.</param>
        public static async Task InitBaseParameters(Activity activity)
        {
            // The flag is set before the first await, so a second call made while this one is
            // suspended sees true and returns. For example, the three non-awaited calls in
            // OnCreateDialog start one load between them.
            if (!BaseParametersIniting)
            {
                BaseParametersIniting = true;

                // Loads run one after another, specialities, then services, then clinics, and each
                // is skipped if its dialog already exists.
                if (DialogSpecialityIsNull)
                {
                    var listSpecialitiesResult = await MultiSelectDialog.LoadDataGetResult(new ManagerSpeciality());
                    if (listSpecialitiesResult.Any())
                    {
                        _dialogSpeciality = new MultiSelectDialog(activity, activity.GetString(Resource.String.dialogSpecialityTitle), listSpecialitiesResult, 0);
                    }
                }

                if (DialogServiceIsNull)
                {
                    var listServicesResult = await MultiSelectDialog.LoadDataGetResult(new ManagerServices());
                    if (listServicesResult.Any())
                    {
                        _dialogService = new MultiSelectDialog(activity, activity.GetString(Resource.String.searchServiceTitle), listServicesResult, 0);
                    }
                }

                if (DialogClinicIsNull)
                {
                    var listClinicsResult = await MultiSelectDialog.LoadDataGetResult(new ManagerClinic());
                    if (listClinicsResult.Any())
                    {
                        _dialogClinic = new MultiSelectDialog(activity, activity.GetString(Resource.String.dialogClinicTitle), listClinicsResult, SearchDialog.LocationId);
                    }
                }

                // Cleared once all three steps finish, so a later call can retry a list that came
                // back empty.
                BaseParametersIniting = false;
            }
        }

        /// <summary>
        /// Inflates the form, fills each field from the static state, wires every tap to its
        /// picker, and attaches DoCancel and DoSearch to the buttons.
        /// </summary>
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            View v = Activity.LayoutInflater.Inflate(Resource.Layout.doctors_simple_search_dialog, null);

            spCityLocation = v.FindViewById<Spinner>(Resource.Id.sp_city_location);
            // With no cached list, or a list of one entry or none, the locations are fetched
            // again; with two or more entries the spinner is filled at once.
            if (ManagerLocationCity.ListCityLocation == null)
            {
                LoadLocations();
            }
            else if (ManagerLocationCity.ListCityLocation.Count > 1)
            {
                FillLocations();
            }
            else
            {
                LoadLocations();
            }

            _etDateStart = v.FindViewById<EditText>(Resource.Id.dialog_doc_search_etstart_date);
            _etDateEnd = v.FindViewById<EditText>(Resource.Id.dialog_doc_search_etend_date);
            // Touch fires for down, move and up events; acting only on Up opens one picker per
            // tap.
            _etDateStart.Touch += (sender, e) =>
                {
                    if (e.Event.ActionMasked == MotionEventActions.Up)
                    {
                        // The picker opens at the stored date, and on completion writes both the
                        // static DateStart and the field text.
                        DatePickerDialogFragment datePdf = new DatePickerDialogFragment(_activity, SearchDialog.DateStart);
                        datePdf.OnDialogCompleted += (senderObject, date) =>
                            {
                                SearchDialog.DateStart = date;
                                _etDateStart.Text = SearchDialog.DateStart.ToShortDateString();
                            };
                        datePdf.Show(_activity.FragmentManager, SearchDialog.Tag);
                    };
                };

            _etDateEnd.Touch += (sender, e) =>
                {
                    if (e.Event.ActionMasked == MotionEventActions.Up)
                    {
                        DatePickerDialogFragment datePdfEnd = new DatePickerDialogFragment(_activity, SearchDialog.DateEnd);
                        datePdfEnd.OnDialogCompleted += (senderObject, date) =>
                            {
                                SearchDialog.DateEnd = date;
                                _etDateEnd.Text = SearchDialog.DateEnd.ToShortDateString();
                            };
                        datePdfEnd.Show(_activity.FragmentManager, SearchDialog.Tag);
                    };
                };

            _etTimeStart = v.FindViewById<EditText>(Resource.Id.dialog_doc_search_etstart_time);
            _etTimeEnd = v.FindViewById<EditText>(Resource.Id.dialog_doc_search_etend_time);
            // While a picker is shown and not Finished, taps do nothing, so the same fragment is
            // never shown twice at once.
            _etTimeStart.Touch += (sender, e) =>
                {
                    if (e.Event.ActionMasked == MotionEventActions.Up)
                    {
                        if (_dialogTimeStart == null)
                        {
                            _dialogTimeStart = new NumericDialogFragmentFrom(_activity, _etTimeStart, SearchDialog.Time, _activity.GetString(Resource.String.dialogSearchTitleTimeStart));
                            _dialogTimeStart.Show(_activity.FragmentManager, SearchDialog.Tag);
                        }
                        else
                        {
                            if (_dialogTimeStart.Finished)
                            {
                                // Reinit is called before reuse so a finished fragment can be
                                // shown again.
                                _dialogTimeStart.Reinit();
                                _dialogTimeStart.Show(_activity.FragmentManager, SearchDialog.Tag);
                            }
                        }
                    };
                };
            _etTimeEnd.Touch += (sender, e) =>
                {
                    if (e.Event.ActionMasked == MotionEventActions.Up)
                    {
                        if (_dialogTimeEnd == null)
                        {
                            _dialogTimeEnd = new NumericDialogFragmentTo(_activity, _etTimeEnd, SearchDialog.Time, _activity.GetString(Resource.String.dialogSearchTitleTimeEnd));
                            _dialogTimeEnd.Show(_activity.FragmentManager, SearchDialog.Tag);
                        }
                        else
                        {
                            if (_dialogTimeEnd.Finished)
                            {
                                _dialogTimeEnd.Reinit();
                                _dialogTimeEnd.Show(_activity.FragmentManager, SearchDialog.Tag);
                            }
                        }
                    };
                };

            _etExperienceStart = v.FindViewById<EditText>(Resource.Id.dialog_doc_search_etstart_experience);
            _etExperienceEnd = v.FindViewById<EditText>(Resource.Id.dialog_doc_search_etend_experience);
            // Both experience pickers share the _experience wrapper, so the From and To values
            // live in one object.
            _etExperienceStart.Touch += (sender, e) =>
                {
                    if (e.Event.ActionMasked == MotionEventActions.Up)
                    {
                        if (_dialogExperienceFrom == null)
                        {
                            _dialogExperienceFrom = new NumericDialogFragmentFrom(_activity, _etExperienceStart, SearchDialog.Experience, GetString(Resource.String.dialogExperienceStart));
                            _dialogExperienceFrom.Show(_activity.FragmentManager, SearchDialog.Tag);
                        }
                        else
                        {
                            if (_dialogExperienceFrom.Finished)
                            {
                                _dialogExperienceFrom.Reinit();
                                _dialogExperienceFrom.Show(_activity.FragmentManager, SearchDialog.Tag);
                            }
                        }
                    };
                };
            _etExperienceEnd.Touch += (sender, e) =>
                {
                    if (e.Event.ActionMasked == MotionEventActions.Up)
                    {
                        if (_dialogExperienceTo == null)
                        {
                            _dialogExperienceTo = new NumericDialogFragmentTo(_activity, _etExperienceEnd, SearchDialog.Experience, GetString(Resource.String.dialogExperienceEnd));
                            _dialogExperienceTo.Show(_activity.FragmentManager, SearchDialog.Tag);
                        }
                        else
                        {
                            if (_dialogExperienceTo.Finished)
                            {
                                _dialogExperienceTo.Reinit();
                                _dialogExperienceTo.Show(_activity.FragmentManager, SearchDialog.Tag);
                            }
                        }
                    };
                };

            _etPriceMin = v.FindViewById<EditText>(Resource.Id.dialog_doc_search_etmin_price);
            _etPriceMax = v.FindViewById<EditText>(Resource.Id.dialog_doc_search_etmax_price);
            // Price pickers use the Numeric1000 types over the _price wrapper, whose values are in
            // thousands.
            _etPriceMin.Touch += (sender, e) =>
                {
                    if (e.Event.ActionMasked == MotionEventActions.Up)
                    {
                        if (_dialogPriceMin == null)
                        {
                            _dialogPriceMin = new Numeric1000DialogFragmentFrom(_activity, _etPriceMin, _price, GetString(Resource.String.dialogPriceStart));
                            _dialogPriceMin.Show(_activity.FragmentManager, SearchDialog.Tag);
                        }
                        else
                        {
                            if (_dialogPriceMin.Finished)
                            {
                                _dialogPriceMin.Reinit();
                                _dialogPriceMin.Show(_activity.FragmentManager, SearchDialog.Tag);
                            }
                        }
                    };
                };
            _etPriceMax.Touch += (sender, e) =>
                {
                    if (e.Event.ActionMasked == MotionEventActions.Up)
                    {
                        if (_dialogPriceMax == null)
                        {
                            _dialogPriceMax = new Numeric1000DialogFragmentTo(_activity, _etPriceMax, _price, GetString(Resource.String.dialogPriceEnd));
                            _dialogPriceMax.Show(_activity.FragmentManager, SearchDialog.Tag);
                        }
                        else
                        {
                            if (_dialogPriceMax.Finished)
                            {
                                _dialogPriceMax.Reinit();
                                _dialogPriceMax.Show(_activity.FragmentManager, SearchDialog.Tag);
                            }
                        }
                    };
                };

            _etClinic = v.FindViewById<EditText>(Resource.Id.dialog_doc_search_etclinic);

            // InitBaseParameters is not awaited, so the lines below run without waiting for the
            // load; until the clinic dialog exists, a tap on the field shows the loading toast.
            if (_dialogClinic == null)
            {
                InitBaseParameters(_activity);
            }
            else if ((_dialogClinic.LocationId != locationId) && (ManagerClinic.ListModelClinics != null))
            {
                _dialogClinic = new MultiSelectDialog(_activity, GetString(Resource.String.dialogClinicTitle), 
                    new List<IBusinessEntityFiltered>(ManagerClinic.ListModelClinics), locationId);                
            }

            // The static dialog outlives earlier forms, so it is pointed at this form's field and
            // activity each time the form is built.
            if (_dialogClinic != null)
            {
                _dialogClinic.EditTextControl = _etClinic;
                _dialogClinic.PropActivity = _activity;
            }
            _etClinic.Touch += (sender, e) =>
                {
                    if (e.Event.ActionMasked == MotionEventActions.Up)
                    {
                        // A missing or empty list means loading has not finished, so the user gets
                        // a toast and no dialog.
                        if ((_dialogClinic == null) || (_dialogClinic.ListEmpty))
                        {
                            Toast.MakeText(_activity, GetString(Resource.String.dialogDataLoading), ToastLength.Short).Show();
                        }
                        else
                        {
                            if (_dialogClinic.Finished)
                            {
                                _dialogClinic.Show(_activity.FragmentManager, SearchDialog.Tag);
                            }
                        }
                    };
                };

            // The update runs only when the dialog closes with isOk true; closing it any other way
            // leaves the field text as it was.
            if (DialogClinic != null)
            {
                DialogClinic.OnClose += (sender, isOk) =>
                    {
                        if (isOk)
                        {
                            UpdateSearchFieldClinic();
                        }
                    };
            }

            if (DialogSpeciality != null)
            {
                DialogSpeciality.OnClose += (sender, isOk) =>
                    {
                        if (isOk)
                        {
                            UpdateSearchFieldSpeciality();
                        }
                    };
            }

            if (DialogService != null)
            {
                DialogService.OnClose += (sender, isOk) =>
                    {
                        if (isOk)
                        {
                            UpdateSearchFieldService();
                        }
                    };
            }

            _etSpeciality = v.FindViewById<EditText>(Resource.Id.dialog_doc_search_etspeciality);
            // If the load started for the clinic field is still running, BaseParametersIniting
            // makes this call return at once.
            if (_dialogSpeciality == null)
            {
                InitBaseParameters(_activity);
            }
            if (_dialogSpeciality != null)
            {
                _dialogSpeciality.EditTextControl = _etSpeciality;
                _dialogSpeciality.PropActivity = _activity;
            }
            _etSpeciality.Touch += (sender, e) =>
                {
                    if (e.Event.ActionMasked == MotionEventActions.Up)
                    {
                        if ((_dialogSpeciality == null) || (_dialogSpeciality.ListEmpty))
                        {
                            Toast.MakeText(_activity, GetString(Resource.String.dialogDataLoading), ToastLength.Short).Show();
                        }
                        else
                        {
                            if (_dialogSpeciality.Finished)
                            {
                                _dialogSpeciality.Show(_activity.FragmentManager, SearchDialog.Tag);
                            }
                        }
                    };
                };

            _etService = v.FindViewById<EditText>(Resource.Id.dialog_doc_search_etservice);
            // Same guard as above: a running load makes this call a no-op.
            if (_dialogService == null)
            {
                InitBaseParameters(_activity);
            }
            if (_dialogService != null)
            {
                _dialogService.EditTextControl = _etService;
                _dialogService.PropActivity = _activity;
            }
            _etService.Touch += (sender, e) =>
                {
                    if (e.Event.ActionMasked == MotionEventActions.Up)
                    {
                        if ((_dialogService == null) || (_dialogService.ListEmpty))
                        {
                            Toast.MakeText(_activity, GetString(Resource.String.dialogDataLoading), ToastLength.Short).Show();
                        }
                        else
                        {
                            if (_dialogService.Finished)
                            {
                                _dialogService.Show(_activity.FragmentManager, SearchDialog.Tag);
                            }
                        }
                    };
                };

            _textLastname = v.FindViewById<EditText>(Resource.Id.dialog_doc_search_etsurname);

            // Each edit is copied into the static TextSearch, which the simple doctor search sends
            // as the surname text.
            _textLastname.TextChanged += (sender, e) => {
                _textSearch = _textLastname.Text;
            };

            // The editor-action listener gets this fragment, so the keyboard action on the surname
            // field can act on the form.
            _textLastname.SetOnEditorActionListener(new EditorSearchSurnameListener(this));

            // Fields are filled from static state, so a reopened form shows the last choices.
            // Price is shown in units: the defaults 0 and 10 show as "0" and "10000".
            _etDateStart.Text = DateStart.ToShortDateString();
            _etDateEnd.Text = DateEnd.ToShortDateString();
            _etTimeStart.Text = _time.ValueStart.ToString();
            _etTimeEnd.Text = _time.ValueEnd.ToString();
            _etExperienceStart.Text = _experience.ValueStart.ToString();
            _etExperienceEnd.Text = _experience.ValueEnd.ToString();
            _etPriceMin.Text = (_price.ValueStart * 1000).ToString();
            _etPriceMax.Text = (_price.ValueEnd * 1000).ToString();

            // Each selection field shows its dialog's Names only when that dialog is already
            // loaded.
            if (_dialogClinic != null)
            {
                _etClinic.Text = _dialogClinic.Names;
            }

            if (_dialogSpeciality != null)
            {
                _etSpeciality.Text = _dialogSpeciality.Names;
            }

            if (_dialogService != null)
            {
                _etService.Text = _dialogService.Names;
            }

            // Restores the surname typed in an earlier form.
            _textLastname.Text = _textSearch;

            builder.SetView(v);
            // The negative button takes its label from the neutral-button string; AlertDialog
            // closes itself on the click, so DoCancel has nothing to do.
            builder.SetNegativeButton(GetString(Resource.String.searchDlgNeutralButtonTitle), DoCancel);
            builder.SetPositiveButton(GetString(Resource.String.searchDlgPositiveButtonTitle), DoSearch);

            return builder.Create();
        }

        /// <summary>
        /// Empty handler passed to SetNegativeButton; dismissal comes from AlertDialog itself.
        /// </summary>
        public void DoCancel(object sender, DialogClickEventArgs e)
        {}

        /// <summary>
        /// Offline, only the no-internet message shows. Online, a parameterized, non-tourism doctor
        /// search with the progress spinner is started and not awaited.
        /// </summary>
        public async void DoSearch(object sender, DialogClickEventArgs e)
        {
            var isOnline = await StaticData.IsOnline();
            if (isOnline)
            {
                SearchDialog.PerformSearch(_activity, false, true);
            }
            else
            {
                StaticData.ShowMessageNoInternet(_activity);
            }
        }

        /// <summary>
        /// Fire-and-forget wrapper for a simple clinic search.
        /// </summary>
        public static async void PerformSimpleSearchClinic(Activity activity, bool showProgressDialog = true)
        {
            await PerformSearchClinic(activity, true, showProgressDialog);
        }

        /// <summary>
        /// Runs a clinic search with the progress spinner optional, then passes the result to the
        /// presenter. SearchType records which kind ran.
        /// </summary>
        public static async Task PerformSearchClinic(Activity activity, bool isSimpleSearch, bool showProgressDialog)
        {
            if (showProgressDialog)
            {
                ProgressSpinner.ShowDialog(activity);
            }

            // A new manager is created for each search, so results from an earlier search are not
            // kept here.
            ClinicDataManager = new ManagerClinicSearch();
            SearchType = (int)(isSimpleSearch ? SearchTypeEnum.Category : SearchTypeEnum.WithParameters);

            Task<HttpStatusCode> task; 
            if (isSimpleSearch)
            {
                // Simple search: default time, experience and price (0 to 10000), no surname,
                // dates and speciality and clinic ids from SearchClinicDialog, location from this
                // class, and both trailing flags true.
                task = ClinicDataManager.ClinicSearch(
                    SearchClinicDialog.DateStart,
                    SearchClinicDialog.DateEnd,
                    TimeDefaultValue.ValueStart,
                    TimeDefaultValue.ValueEnd,
                    ExperienceDefaultValue.ValueStart,
                    ExperienceDefaultValue.ValueEnd,
                    PriceDefaultValue.ValueStart * 1000,
                    PriceDefaultValue.ValueEnd * 1000,
                    false,
                    null,
                    string.Empty,
                    SearchClinicDialog.SpecialityListId,
                    SearchClinicDialog.ClinicsListId,
                    0,
                    0,
                    SearchDialog.LocationId,
                    null,
                    null,
                    true,
                    true
                    );
            }
            else
            {
                // Parameterized search: time, price, surname, services, days of week and dates
                // come from SearchClinicDialog, experience is fixed at 0 to 50, and the two
                // date-clear flags come from StaticData.
                task = ClinicDataManager.ClinicSearch(
                    SearchClinicDialog.DateStart,
                    SearchClinicDialog.DateEnd,
                    SearchClinicDialog.Time.ValueStart,
                    SearchClinicDialog.Time.ValueEnd,
                    0,
                    50,
                    SearchClinicDialog.Price.ValueStart * 1000,
                    SearchClinicDialog.Price.ValueEnd * 1000,
                    false,
                    SearchClinicDialog.DoctorSurnameTextField,
                    string.Empty,
                    SearchClinicDialog.SpecialityListId,
                    SearchClinicDialog.ClinicsListId,
                    0,
                    0,
                    SearchDialog.LocationId,
                    SearchClinicDialog.ServicesListId,
                    SearchClinicDialog.DaysOfWeekListId,
                    StaticData.DateStartIsClear,
                    StaticData.DateEndIsClear
                    );
            }

            HttpStatusCode result = await task;

            ISearchResultPresenter searchResPresenter = null;
            //При поиске в детализации осущ. переход к списку группы клиник, требуется обновить данные.
            var currSubActivity = activity as TabActivityBase;
            // A tab host passes results to its current tab; other activities are used directly. If
            // neither is an ISearchResultPresenter, only the messages below appear.
            if (currSubActivity != null)
            {
                searchResPresenter = currSubActivity.CurrentTabActivity as ISearchResultPresenter;
            }
            else
            {
                searchResPresenter = activity as ISearchResultPresenter;
            }

            // Only Accepted counts as success; any other status shows the no-internet message and
            // calls NetworkUnavailable.
            if (result == HttpStatusCode.Accepted)
            {
                if (ClinicDataManager.Data != null)
                {
                    // An empty record list shows the no-result message and is not presented.
                    if (ClinicDataManager.Data.Records.Count == 0)
                    {
                        StaticData.ShowMessage(activity, activity.GetString(Resource.String.dialogSearhNoResult), true);
                    }
                    else
                    {
                        if (searchResPresenter != null)
                        {
                            searchResPresenter.PresentSearchResult();
                        }
                    }
                }
                else
                {
                    // When Data is null the presenter is still asked to present.
                    if (searchResPresenter != null)
                    {
                        searchResPresenter.PresentSearchResult();
                    }
                }

                // SearchFinished is called after every Accepted result, empty or not.
                if (searchResPresenter != null)
                {
                    searchResPresenter.SearchFinished();
                }
            }
            else
            {
                StaticData.ShowMessageNoInternet(activity);
                if (searchResPresenter != null)
                {
                    searchResPresenter.NetworkUnavailable();
                }
            }
            // The spinner is hidden only if this call showed it.
            if (showProgressDialog)
            {
                ProgressSpinner.HideDialog();
            }
        }

		/// <summary>
		/// Fire-and-forget wrapper for a simple doctor search; the flags pass straight through to
		/// PerformSearch.
		/// </summary>
		public static async void PerformSimpleSearch(Activity activity, bool showProgressDialog = true,
	        bool isMedicalTourismSearch = false, bool notPresentSearchResult = false)
	    {
			await PerformSearch(activity, true, showProgressDialog, isMedicalTourismSearch, notPresentSearchResult);
		}

        /// <summary>
        /// Records the kind of the most recent PerformSearch so PerformLastTypeSearch can repeat
        /// it; the static constructor starts it at true.
        /// </summary>
        private static bool _wasLastSearchSimple;
        public static async void PerformLastTypeSearch(Activity activity, bool showProgressDialog = true)
        {
            await PerformSearch(activity, _wasLastSearchSimple, showProgressDialog);
        }

        /// <summary>
        /// Builds a ManagerExpert in one of four ways, by tourism or not and simple or not, loads
        /// the data, and hands the result to the presenter as PerformSearchClinic does.
        /// </summary>
        public static async Task PerformSearch(Activity activity, bool isSimpleSearch, bool showProgressDialog, bool isMedicalTourismSearch = false, bool notPresentSearchResult = false)
		{
		    if (showProgressDialog)
		    {
		        ProgressSpinner.ShowDialog(activity);
		    }

            // A dialog that never loaded gives an empty id string instead of failing.
            string countriesListId = (DialogCountry == null) ? string.Empty : DialogCountry.Ids;
            string servicesId = (DialogService == null) ? string.Empty : DialogService.Ids;
            string specialitiesId = (DialogSpeciality == null) ? string.Empty : DialogSpeciality.Ids;
            string clinicsId = (DialogClinic == null) ? string.Empty : DialogClinic.Ids;

			Task<HttpStatusCode> task;
			if (!isMedicalTourismSearch)
			{
				if (isSimpleSearch)
				{
                    // Simple doctor search: this class's dates and surname text, default time,
                    // experience and price ranges, and the speciality and clinic ids picked in
                    // this form.
                    ExpertDataManager = new ManagerExpert(
                        DateStart,
                        DateEnd,
                        TimeDefaultValue.ValueStart,
                        TimeDefaultValue.ValueEnd,
                        ExperienceDefaultValue.ValueStart,
                        ExperienceDefaultValue.ValueEnd,
                        PriceDefaultValue.ValueStart * 1000,
                        PriceDefaultValue.ValueEnd * 1000,
                        false,
						TextSearch,
						specialitiesId,
						clinicsId,
                        ApiHelper.SortOrder,
                        SortDirection,
                        SearchDialog.LocationId,
                        null,
                        null,
                        null,                        
                        false,
                        null,                        
                        true,
                        true
                        );
				}
				else
				{
                    // Parameterized doctor search: dates, time, price, surname and the id lists
                    // come from SearchDoctorDialog; experience stays at its default 0 to 50.
                    ExpertDataManager = new ManagerExpert(
                        SearchDoctorDialog.DateStart,
                        SearchDoctorDialog.DateEnd,
                        SearchDoctorDialog.Time.ValueStart,
                        SearchDoctorDialog.Time.ValueEnd,
                        ExperienceDefaultValue.ValueStart,
                        ExperienceDefaultValue.ValueEnd,
                        SearchDoctorDialog.Price.ValueStart * 1000,
                        SearchDoctorDialog.Price.ValueEnd * 1000,
                        false,
						SearchDoctorDialog.DoctorSurnameTextField,
						SearchDoctorDialog.SpecialityListId,
						SearchDoctorDialog.ClinicsListId,
                        ApiHelper.SortOrder,
                        SortDirection,
                        SearchDialog.LocationId,
                        SearchDoctorDialog.ServicesListId,
                        null,
                        SearchDoctorDialog.DaysOfWeekListId,
                        false,
                        null,                        
                        StaticData.DateStartIsClear,
                        StaticData.DateEndIsClear
                        );
				}	
			}
            else //medicalTourism
            {
                // Tourism simple search: default ranges, surname, clinics, services, countries and
                // location from SearchMedicalTourismDialog, no speciality filter, and both sort
                // values 0.
                if (isSimpleSearch)
                {
                    ExpertDataManager = new ManagerExpert(
                        DateStart,
                        DateEnd,
                        TimeDefaultValue.ValueStart,
                        TimeDefaultValue.ValueEnd,
                        ExperienceDefaultValue.ValueStart,
                        ExperienceDefaultValue.ValueEnd,
                        PriceDefaultValue.ValueStart * 1000,
                        PriceDefaultValue.ValueEnd * 1000,
                        false,
                        SearchMedicalTourismDialog.DoctorSurnameTextField,
                        string.Empty,
                        SearchMedicalTourismDialog.ClinicsListId,
                        0,
                        0,
                        SearchMedicalTourismDialog.LocationIdMedicalTourism,
                        SearchMedicalTourismDialog.ServicesListId,
                        SearchMedicalTourismDialog.CountryListId,
                        null,
                        isMedicalTourismSearch,
                        null,
                        true,
                        true
                        );
                }
                else
                {
                    // Tourism parameterized search differs from the simple one only by adding
                    // SearchMedicalTourismDialog's speciality ids.
                    ExpertDataManager = new ManagerExpert(
                        DateStart,
                        DateEnd,
                        TimeDefaultValue.ValueStart,
                        TimeDefaultValue.ValueEnd,
                        ExperienceDefaultValue.ValueStart,
                        ExperienceDefaultValue.ValueEnd,
                        PriceDefaultValue.ValueStart * 1000,
                        PriceDefaultValue.ValueEnd * 1000,
                        false,
                        SearchMedicalTourismDialog.DoctorSurnameTextField,
                        SearchMedicalTourismDialog.SpecialityListId,
                        SearchMedicalTourismDialog.ClinicsListId,
                        0,
                        0,
                        SearchMedicalTourismDialog.LocationIdMedicalTourism,
                        SearchMedicalTourismDialog.ServicesListId,
                        SearchMedicalTourismDialog.CountryListId,
                        null,                        
                        isMedicalTourismSearch,
                        null,                        
                        true,
                        true
                        );
                }
            }
            // Stored before the request, so PerformLastTypeSearch repeats this kind even if the
            // request fails.
            SearchDialog._wasLastSearchSimple = isSimpleSearch;
            // LoadData is called with the arguments 20 and 0, and the task is awaited below.
            task = SearchDialog.ExpertDataManager.LoadData(20, 0);
		    
            var result = await task;

            ISearchResultPresenter searchResPresenter = null;
            //При поиске в детализации осущ. переход к списку группы клиник, требуется обновить данные.
            var currSubActivity = activity as TabActivityBase;
            if (currSubActivity != null)
            {
                searchResPresenter = currSubActivity.CurrentTabActivity as ISearchResultPresenter;
            }
            else
            {                
                searchResPresenter = activity as ISearchResultPresenter;
            }

            if (result == HttpStatusCode.Accepted)
            {
                if (ExpertDataManager.Data != null)
                {
                    if (ExpertDataManager.Data.Records.Count == 0)
                    {
                        StaticData.ShowMessage(activity, activity.GetString(Resource.String.dialogSearhNoResult), true);
                    }
                    else
                    {
                        // notPresentSearchResult skips presentation only when records were found;
                        // a null Data is still presented.
                        if ((searchResPresenter != null) && (!notPresentSearchResult))
                        {
                            searchResPresenter.PresentSearchResult();
                        }                            
                    }
                }
                else
                {
                    if (searchResPresenter != null)
                    {
                        searchResPresenter.PresentSearchResult();
                    }                        
                }

                if (searchResPresenter != null)
                {
                    searchResPresenter.SearchFinished();
                }
            }
            else
            {
                // Every non-Accepted status is reported as a missing connection.
                StaticData.ShowMessageNoInternet(activity);
                if (searchResPresenter != null)
                {
                    searchResPresenter.NetworkUnavailable();
                }
            }
            if (showProgressDialog)
            {
                ProgressSpinner.HideDialog();
            }
        }

        /// <summary>
        /// Maps spinner index to ApiHelper.SortOrder: 0 to 2, 1 to 4, 2 to 5; any other index
        /// leaves the order as it was, and SortDirection is always set to 0.
        /// </summary>
        public static void FromSpinnerOrderDirection(int selectedIndex)
        {
			if (selectedIndex == 0) ApiHelper.SortOrder = 2;
			if (selectedIndex == 1) ApiHelper.SortOrder = 4;
			if (selectedIndex == 2) ApiHelper.SortOrder = 5;
			SortDirection = 0;
       }

        /// <summary>
        /// Inverse of FromSpinnerOrderDirection; any order other than 2, 4 or 5 maps to index 0.
        /// </summary>
        public static int ToSpinnerOrderDirection()
        {
	        if (ApiHelper.SortOrder == 2) return 0;
	        if (ApiHelper.SortOrder == 4) return 1;
	        if (ApiHelper.SortOrder == 5) return 2;
	        return 0;
        }

        /// <summary>
        /// Two-entry mapping for clinic details: 0 to 2, 1 to 5; unlike the variant above, it
        /// leaves SortDirection untouched.
        /// </summary>
        public static void FromSpinnerOrderDirectionClinicDetails(int selectedIndex)
        {
			if (selectedIndex == 0) ApiHelper.SortOrder = 2;
			if (selectedIndex == 1) ApiHelper.SortOrder = 5;
       }

        /// <summary>
        /// Inverse of the clinic-details mapping; an order of 4 or any unknown value gives index 0.
        /// </summary>
        public static int ToSpinnerOrderDirectionClinicDetails()
        {
	        if (ApiHelper.SortOrder == 2) return 0;
	        if (ApiHelper.SortOrder == 5) return 1;
	        return 0;
        }

        /// <summary>
        /// Assigned in OnCreateDialog before LoadLocations or FillLocations runs, since both fill
        /// this spinner.
        /// </summary>
        private Spinner spCityLocation;

        /// <summary>
        /// Fire-and-forget fetch of city locations; the spinner is filled only on Accepted with a
        /// non-null list, and stays empty otherwise.
        /// </summary>
        private async void LoadLocations()
        {
            var result = await ManagerLocationCity.LoadData();
            if ((result == HttpStatusCode.Accepted) && (ManagerLocationCity.ListCityLocation != null))
            {
                FillLocations();
            }
        }

        /// <summary>
        /// Fills the spinner with location names in list order, so a spinner position equals the
        /// list index used by the selection handler.
        /// </summary>
        private void FillLocations()
        {
            spCityLocation.Adapter = new ArrayAdapter<string>(_activity, Android.Resource.Layout.SimpleSpinnerDropDownItem, ManagerLocationCity.ListCityLocation.Select(l => l.LocationName).ToList());
            // The saved locationId is tried first; if no entry matches, the entry with
            // AllCountryLocationId is used.
            ManagerLocationCity.CurrentLocationCity = ManagerLocationCity.ListCityLocation.FirstOrDefault(l => (l.LocationId == locationId));
            if (ManagerLocationCity.CurrentLocationCity == null)
            {
				ManagerLocationCity.CurrentLocationCity = ManagerLocationCity.ListCityLocation.FirstOrDefault(l => (l.LocationId == ManagerLocationCity.AllCountryLocationId));
            }
            // If neither lookup finds an entry, no selection is set and no handler is attached, so
            // spinner picks do not change locationId.
            if (ManagerLocationCity.CurrentLocationCity != null)
            {
	            var tmp = ManagerLocationCity.ListCityLocation.IndexOf(ManagerLocationCity.CurrentLocationCity);
                spCityLocation.SetSelection(tmp);
	            // The handler is attached after SetSelection; when it runs, a change of city
	            // updates locationId and saves it to SettingsDataContext.
	            spCityLocation.ItemSelected += (sender, e) =>
		            {
			            ManagerLocationCity.CurrentLocationCity = ManagerLocationCity.ListCityLocation[e.Position];
			            if (ManagerLocationCity.CurrentLocationCity.LocationId != locationId)
			            {
				            locationId = ManagerLocationCity.CurrentLocationCity.LocationId;

				            // Saving the id in the settings keeps the chosen city beyond this
				            // dialog.
				            SettingsDataContext.CurrentLocationId = locationId;
			            }
		            };
            }
        }

        /// <summary>
        /// Shows the clinic selection in its field, or clears it when the dialog is missing or
        /// Names equals the clinicsListTitle string.
        /// </summary>
        protected void UpdateSearchFieldClinic()
        {
            if (DialogClinicIsNull)
            {
                _etClinic.Text = string.Empty;
            }
            else
            {
                string tempString = DialogClinic.Names;
                if (string.Equals(tempString, _activity.GetString(Resource.String.clinicsListTitle)))
                {
                    _etClinic.Text = string.Empty;
                }
                else
                {
                    _etClinic.Text = tempString;
                }
            }
        }

        /// <summary>
        /// Same as the clinic update, with the buttonSpecializationsTitle string marking the empty
        /// text.
        /// </summary>
        protected void UpdateSearchFieldSpeciality()
        {
            if (DialogSpecialityIsNull)
            {
                _etSpeciality.Text = string.Empty;
            }
            else
            {
                string tempString = DialogSpeciality.Names;
                if (string.Equals(tempString, _activity.GetString(Resource.String.buttonSpecializationsTitle)))
                {
                    _etSpeciality.Text = string.Empty;
                }
                else
                {
                    _etSpeciality.Text = tempString;
                }
            }
        }

        /// <summary>
        /// Same pattern for services, compared with the buttonSpecializationsTitle string, the same
        /// one used for specialities.
        /// </summary>
        protected void UpdateSearchFieldService()
        {
            if (DialogServiceIsNull)
            {
                _etService.Text = string.Empty;
            }
            else
            {
                string tempString = DialogService.Names;
                if (string.Equals(tempString, _activity.GetString(Resource.String.buttonSpecializationsTitle)))
                {
                    _etService.Text = string.Empty;
                }
                else
                {
                    _etService.Text = tempString;
                }
            }
        }
    }
}
