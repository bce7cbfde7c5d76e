/*
 * Builds a search filter dialog covering doctor surname, specialities, clinics, services,
 * weekdays, city, a date range, an hour range and a price range. Each choice is written into a
 * static property, so it survives when the dialog is closed and built again. OnCreateDialog
 * inflates the layout, subscribes to the shared multi-select pickers and makes a tap on each field
 * open its picker. Each picker reports back through a completion event that updates the static
 * values and redraws the field text. The static multi-select pickers and ReloadClinics must be
 * assigned before the dialog is created. OnStart then attaches the button handlers, and the search
 * handler runs the search, refreshes the map and dismisses the dialog.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.BusinessLayer.Models.Meta;
using System.Linq;
using Android.Text;
using Android.Text.Style;
using Android.Content;
using Android.Views;


namespace Rennobex.Droid
{
	public class SearchClinicDialog : DialogFragment
	{
		/// <summary>
		/// Invoked by the city handler after the location changes and the clinic selection is
		/// cleared; it is called without a null check, so it must be set before a user can pick a
		/// different city.
		/// </summary>
		public static Action ReloadClinics { get; set; }

		public static Action ReloadDoctorSurnameTextField { get; set;}

		// Розділ Пошук лікаря
		const string _Tag = "dialog_fragment";
		protected EditText _etDoctorSurname = null;
		/// <summary>
		/// Static so the typed surname outlives this instance; it is updated on every text change
		/// and copied back into the field when the dialog is rebuilt.
		/// </summary>
		public static string DoctorSurnameTextField { get; set; }

		protected EditText _etSpeciality = null;
		/// <summary>
		/// Holds ids joined with "," and no spaces, for example "7,1,5", while the matching Names
		/// property joins display names with ", "; the completion handler sets both together and
		/// empties both when nothing is chosen.
		/// </summary>
		public static string SpecialityListId { get; set; }
		public static string SpecialitiesNames { get; set; }
		/// <summary>
		/// Shared multi-select pickers assigned outside this class; OnCreateDialog subscribes to
		/// their completion events directly, so each must be non-null before the dialog is created.
		/// </summary>
		public static GenericMultiSelectDialog<ModelListSpeciality> _dialogSpeciality { get; set; }

		protected EditText _etClinic = null;
		public static string ClinicsListId { get; set; }
		public static string ClinicsNames { get; set; }
		public static GenericMultiSelectDialog<ModelClinics> _dialogClinic { get; set; }

		protected EditText _etService = null;
		public static string ServicesListId { get; set; }
		public static string ServicesNames { get; set; }
		public static GenericMultiSelectDialog<ModelListService> _dialogService { get; set; }

		protected EditText _etDaysOfWeek = null;
		public static string DaysOfWeekListId { get; set; }
		public static string DayOfWeekNames { get; set; }
		public static GenericMultiSelectDialog<ModelDayOfWeek> _dialogWeekday { get; set; }

		protected EditText _etCity = null;
		public static string CityName { get; set; }
		public static GenericMultiSelectDialog<ModelLocationCity> _dialogCity { get; set; }
		/// <summary>
		/// The city handler compares picked cities against this id; OnCreateDialog seeds it from
		/// SearchDialog.LocationId, and it is updated when a different city is picked.
		/// </summary>
		private static int locationId;

		protected EditText _etDateStart = null;
		protected EditText _etDateEnd = null;
		public static DateTime DateStart { get; set; }
		public static DateTime DateEnd { get; set; }

		protected EditText _etTimeStart = null;
		protected EditText _etTimeEnd = null;
		private static NumbersWrapper _time;
		/// <summary>
		/// Returns a new 0 to 24 wrapper on every read, so the constructor's reset never reuses an
		/// earlier instance; _time is the same wrapper object handed to both hour pickers.
		/// </summary>
		private static NumbersWrapper TimeDefaultValue
		{
			get
			{
				return new NumbersWrapper(0, 24);
			}
		}
		public static NumbersWrapper Time
		{
			get
			{
				return _time;
			}
		}
		private NumericDialogFragmentFrom _dialogTimeStart;
		private NumericDialogFragmentTo _dialogTimeEnd;

		protected EditText _etPriceMin = null;
		protected EditText _etPriceMax = null;
		private static NumbersWrapper _price;
		/// <summary>
		/// Price wrapper values are shown in the fields multiplied by 1000, so this 0 to 10 default
		/// displays as 0 and 10000; both price pickers receive the static _price wrapper.
		/// </summary>
		private static NumbersWrapper PriceDefaultValue
		{
			get
			{
				return new NumbersWrapper(0, 10);
			}
		}
		public static NumbersWrapper Price
		{
			get
			{
				return _price;
			}
		}
		private Numeric1000DialogFragmentFrom _dialogPriceMin;
		private Numeric1000DialogFragmentTo _dialogPriceMax;

		/// <summary>
		/// Placeholder texts the Update...Spinner methods show when no item is selected; they are
		/// loaded from resources in OnCreateDialog.
		/// </summary>
		public static string _etDayOfWeekEmptyText { get; set; }
		public static string _etServiceEmptyText { get; set; }
		public static string _etClinicEmptyText { get; set; }
		public static string _etSpecialityEmptyText { get; set; }

		// Доп переменные
		private Activity _activity = null;
		private AlertDialog _dialog;
		private bool _isLoading;

		/// <summary>
		/// Each new instance resets the dates to today and tomorrow and the hour and price ranges
		/// to their defaults. The static surname, list selections and date-cleared flags keep their
		/// earlier values.
		/// </summary>
		public SearchClinicDialog(Activity act)
			: base()
		{
			this._activity = act;
			SearchClinicDialog.DateStart = DateTime.Today;
			SearchClinicDialog.DateEnd = DateTime.Today.AddDays(1);
			SearchClinicDialog._time = TimeDefaultValue;
			SearchClinicDialog._price = PriceDefaultValue;

		}

		#region Методы
		/// <summary>
		/// Each Init...DataSource call comes before its Update... call, so the field at once shows
		/// any names saved by an earlier instance. The date, hour and price texts are written only
		/// after all handlers are attached.
		/// </summary>
		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{

			AlertDialog.Builder builder = new AlertDialog.Builder(Activity);

			View view = Activity.LayoutInflater.Inflate(Resource.Layout.search_clinic, null);

			LinearLayout linearLayoutDoctor = view.FindViewById<LinearLayout>(Resource.Id.linearLayoutDoctor);
			linearLayoutDoctor.RequestFocus();

			_etDaysOfWeek = view.FindViewById<EditText>(Resource.Id.etSCDaysOfWeek);
			_etService = view.FindViewById<EditText>(Resource.Id.etSCService);
			_etClinic = view.FindViewById<EditText>(Resource.Id.etSCClinic);
			_etDoctorSurname = view.FindViewById<EditText>(Resource.Id.etSCDoctorSurname);
			_etSpeciality = view.FindViewById<EditText>(Resource.Id.etSCSpeciality);

			// Placeholders are reloaded from the activity's resources every time the dialog is
			// built.
			_etDayOfWeekEmptyText = _activity.GetString(Resource.String.search_clinic_select_days);
			_etServiceEmptyText = _activity.GetString(Resource.String.search_clinic_select_days);
			_etClinicEmptyText = _activity.GetString(Resource.String.search_clinic_select_days);
			_etSpecialityEmptyText = _activity.GetString(Resource.String.search_clinic_select_days);


			#region Секция Doctor
			_etDoctorSurname = view.FindViewById<EditText>(Resource.Id.etSCDoctorSurname);
			// Restores the surname typed in a previous instance.
			_etDoctorSurname.Text = DoctorSurnameTextField;
			_etDoctorSurname.TextChanged += (sender, e) =>
			{
				DoctorSurnameTextField = _etDoctorSurname.Text;

			};

			InitSpecialitiesDataSource();
			UpdateChooseSpecialitiesSpinner();
			_etSpeciality.Touch += (sender, e) =>
			{
				// Only the finger-up action opens the picker, so one tap opens it once. The Dialog
				// == null check skips Show while the fragment already has a dialog, for example
				// while it is open.
				if (e.Event.ActionMasked == Android.Views.MotionEventActions.Up)
				{
					if (_dialogSpeciality != null && _dialogSpeciality.Dialog == null)
					{
						_dialogSpeciality.Show(this.FragmentManager, "dialog_tag");

					}

				}
			};


			InitClinicsDataSource();
			UpdateChooseClinicsSpinner();
			_etClinic.Touch += (sender, e) =>
			{
				if (e.Event.ActionMasked == Android.Views.MotionEventActions.Up)
				{
					if (_dialogClinic != null && _dialogClinic.Dialog == null)
					{
						_dialogClinic.Show(this.FragmentManager, "dialog_tag");

					}
				}
			};


			InitServicesDataSource();
			UpdateChooseServicesSpinner();
			_etService.Touch += (sender, e) =>
			{
				if (e.Event.ActionMasked == Android.Views.MotionEventActions.Up)
				{
					if (_dialogService != null && _dialogService.Dialog == null)
					{
						_dialogService.Show(this.FragmentManager, "dialog_tag");

					}
				}
			};


			_etCity = view.FindViewById<EditText>(Resource.Id.etSCCity);

			// Refreshed on each build so FillLocations matches the city SearchDialog currently
			// holds.
			locationId = SearchDialog.LocationId;
			FillLocations();
			_etCity.Touch += (sender, e) =>
			{
				if (e.Event.ActionMasked == Android.Views.MotionEventActions.Up)
				{
					if (_dialogCity != null && _dialogCity.Dialog == null)
					{
						// Positions the city list at the current city before showing it.
						_dialogCity.CurrentIndex = StaticData.GetPositionOfCurrentCity(false);
					   _dialogCity.Show(this.FragmentManager, "dialog_tag");

					}

				}
			};

			InitDaysOfWeekDataSource();
			UpdateChooseDaysOfWeekSpinner();
			_etDaysOfWeek.Touch += (sender, e) =>
			{
				if (e.Event.ActionMasked == Android.Views.MotionEventActions.Up)
				{
					if (_dialogWeekday != null && _dialogWeekday.Dialog == null)
					{
						_dialogWeekday.Show(this.FragmentManager, "dialog_tag");

					}

				}
			};

			#endregion

			#region TimePicker
			_etTimeStart = view.FindViewById<EditText>(Resource.Id.etSCTimeStart);
			_etTimeEnd = view.FindViewById<EditText>(Resource.Id.etSCTimeEnd);

			_etTimeStart.Touch += (sender, e) =>
			{
				if (e.Event.ActionMasked == Android.Views.MotionEventActions.Up)
				{
					// The hour picker is created on the first tap and kept. Later taps re-show it
					// only after it reports Finished, calling Reinit before Show; a tap while it
					// is still open does nothing.
					if (_dialogTimeStart == null)
					{
						this._dialogTimeStart = new NumericDialogFragmentFrom(_activity, _etTimeStart, _time, _activity.GetString(Resource.String.simple_picker_header_time_start));
						this._dialogTimeStart.Show(this._activity.FragmentManager, Tag);
					}
					else
					{
							if (this._dialogTimeStart.Finished)
							{
								this._dialogTimeStart.Reinit();
								this._dialogTimeStart.Show(this._activity.FragmentManager, Tag);
							}
					}
				}
			};

			_etTimeEnd.Touch += (sender, e) =>
			  {
				  if (e.Event.ActionMasked == Android.Views.MotionEventActions.Up)
				  {
					  if (_dialogTimeEnd == null)
					  {
						  this._dialogTimeEnd = new NumericDialogFragmentTo(_activity, _etTimeEnd, _time, _activity.GetString(Resource.String.simple_picker_header_time_end));
						  this._dialogTimeEnd.Show(this._activity.FragmentManager, Tag);
					  }
					  else
					  {
							if (this._dialogTimeEnd.Finished)
							{
								this._dialogTimeEnd.Reinit();
								this._dialogTimeEnd.Show(this._activity.FragmentManager, Tag);
							}
					  }
				  }
			  };

			#endregion

			#region DatePicker
			_etDateStart = view.FindViewById<EditText>(Resource.Id.etSCDateStart);

			_etDateEnd = view.FindViewById<EditText>(Resource.Id.etSCDateEnd);

			_etDateStart.Touch += (sender, e) =>
			{
				if (e.Event.ActionMasked == Android.Views.MotionEventActions.Up)
				{
					// A new date picker is built on every tap, seeded with the stored DateStart.
					// Completing stores the date and marks it as set. Clearing only raises
					// DateStartIsClear and shows the not-defined text, leaving DateStart unchanged
					// until a later completion overwrites it.
					var dialog = new DatePickerDialogFragment(_activity, DateStart);
					dialog.OnDialogCompleted += (senderObject, date) =>
					{
						StaticData.DateStartIsClear = false;
						DateStart = date;
						_etDateStart.Text = DateStart.ToShortDateString();
					};
					dialog.OnDialogClear += (senderObject) =>
					{
						StaticData.DateStartIsClear = true;
						_etDateStart.Text = GetString(Resource.String.search_clinic_select_date_not_defined);
					};
					dialog.Show(_activity.FragmentManager, Tag);
				}
			};

			_etDateEnd.Touch += (sender, e) =>
			{
				if (e.Event.ActionMasked == Android.Views.MotionEventActions.Up)
				{
					// Same flow as the start date, using DateEnd and DateEndIsClear.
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
						_etDateEnd.Text = GetString(Resource.String.search_clinic_select_date_not_defined);
					};
					dialog.Show(_activity.FragmentManager, Tag);
				}
			};

			#endregion

			#region NumericPickerDialog

			_etPriceMin = view.FindViewById<EditText>(Resource.Id.etSCPriceMin);
			_etPriceMax = view.FindViewById<EditText>(Resource.Id.etSCPriceMax);

			_etPriceMin.Touch += (sender, e) =>
			{
				if (e.Event.ActionMasked == Android.Views.MotionEventActions.Up)
				{
					if (_dialogPriceMin == null)
					{
						// Same lazy creation and Finished/Reinit rule as the hour pickers.
						this._dialogPriceMin = new Numeric1000DialogFragmentFrom(_activity, _etPriceMin, _price,GetString(Resource.String.simple_picker_header_price_start));
						this._dialogPriceMin.Show(this._activity.FragmentManager, Tag);
					}
					else
					{
						if (this._dialogPriceMin.Finished)
						{
							this._dialogPriceMin.Reinit();
							this._dialogPriceMin.Show(this._activity.FragmentManager, Tag);
						}
					}
				}
			};

			_etPriceMax.Touch += (sender, e) =>
			{
				if (e.Event.ActionMasked == Android.Views.MotionEventActions.Up)
				{
					if (_dialogPriceMax == null)
					{
						this._dialogPriceMax = new Numeric1000DialogFragmentTo(_activity, _etPriceMax, _price, GetString(Resource.String.simple_picker_header_price_end));
						this._dialogPriceMax.Show(this._activity.FragmentManager, Tag);
					}
					else
					{
						if (this._dialogPriceMax.Finished)
						{
							this._dialogPriceMax.Reinit();
							this._dialogPriceMax.Show(this._activity.FragmentManager, Tag);
						}
					}
				}
			};


			#endregion

			// The StaticData flags decide whether a stored date or the not-defined text is shown.
			// A cleared date therefore stays cleared on reopening, even though the constructor
			// reset the date values.
			if (!StaticData.DateStartIsClear)
			{
				_etDateStart.Text = DateStart.ToShortDateString();
			}
			else
			{
				_etDateStart.Text = GetString(Resource.String.search_clinic_select_date_not_defined);
			}
			if (!StaticData.DateEndIsClear)
			{
				_etDateEnd.Text = DateEnd.ToShortDateString();
			}
			else
			{
				_etDateEnd.Text = GetString(Resource.String.search_clinic_select_date_not_defined);
			}
			_etTimeStart.Text = _time.ValueStart.ToString();
			_etTimeEnd.Text = _time.ValueEnd.ToString();
			// The hour fields show the wrapper values unchanged, while the price fields show them
			// scaled by 1000.
			_etPriceMin.Text = (_price.ValueStart*1000).ToString();
			_etPriceMax.Text = (_price.ValueEnd*1000).ToString();


			// Both buttons get null listeners here, and the real handlers are attached in OnStart.
			// The Negative button carries the search label and the Positive one the cancel label,
			// and OnStart looks them up by those types.
			builder
				.SetView(view)
				.SetNegativeButton(Resource.String.search, (EventHandler<DialogClickEventArgs>)null)
				.SetPositiveButton(Resource.String.cancel, (EventHandler<DialogClickEventArgs>)null)
				;

			// Kept in a field because OnStart and both button handlers need this same instance.
			_dialog = builder.Create();

			return _dialog;
		}

		/// <summary>
		/// The buttons exist only once the AlertDialog is shown, so they are wired here rather than
		/// in OnCreateDialog. OnStart can run more than once for a dialog, so each handler is
		/// removed before it is added, which keeps a single subscription.
		/// </summary>
		public override void OnStart()
		{
			base.OnStart();

			// Переназначаем обработчик события нажатия
			var searchBtn = this._dialog.GetButton((int)DialogButtonType.Negative);
			searchBtn.Click -= DoSearchClinic;
			// A Click handler on the button view replaces the dialog's own listener. The dialog
			// then no longer closes by itself, so both handlers call Dismiss explicitly.
			searchBtn.Click += DoSearchClinic;
			var cancelBtn = this._dialog.GetButton((int)DialogButtonType.Positive);
			cancelBtn.Click -= DoCancel;
			cancelBtn.Click += DoCancel;

		}

		/// <summary>
		/// async void because it is an event handler. The map is refreshed only after the awaited
		/// search completes, and the dialog is dismissed last, so it stays open while the search
		/// runs; the tablet flag picks which map filler runs.
		/// </summary>
		public async void DoSearchClinic(object sender, EventArgs e)
		{
			await SearchDialog.PerformSearchClinic(_activity, false, true);

			if (!HomeScreen.IsTablet)
			{
				GmapSearchClinicActivityBase.FillMap();
			}
			else
			{
				GmapSearchClinicTabletActivity.FillMapTabletAction();
			}

			_dialog.Dismiss();
		}



		#region Diaolog button
		public void DoCancel(object sender, EventArgs e)
		{
			_dialog.Dismiss();
		}
		#endregion

		#region Days of week
		/// <summary>
		/// Change text box (et) on values from _dialogWeekday
		/// </summary>
		private void UpdateChooseDaysOfWeekSpinner()
		{
			// Shows the saved names, or the placeholder when the selection is empty.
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
		/// Handle the selection made in _dialogWeekday
		/// </summary>
		private void InitDaysOfWeekDataSource()
		{
			// Subscribes on the shared weekday picker, and each completion rewrites both static
			// values. For example, items with ids 1 and 3 and names A and B give "1,3" and "A, B".
			// An empty selection sets both to empty strings, so the field falls back to its
			// placeholder.
			_dialogWeekday.OnDialogCompleted += (sender, selectedItems) =>
			{
				if (selectedItems.Count > 0)
				{
					var names = selectedItems.Select(x => x.DayOfWeek).Aggregate((x, y) => x + ", " + y);

					DaysOfWeekListId = String.Join(",", selectedItems.Select(x => x.DayOfWeekId));
					DayOfWeekNames = String.Join(", ", selectedItems.Select(x => x.DayOfWeek));

				}
				else
				{
					DaysOfWeekListId = string.Empty;
					DayOfWeekNames = string.Empty;
				}

				UpdateChooseDaysOfWeekSpinner();
			};
		}
		#endregion

		#region Services
		/// <summary>
		/// Change text box (et) on values from _dialogService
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
		/// Handle the selection made in _dialogService
		/// </summary>
		private void InitServicesDataSource()
		{
			// Same rule as for weekdays, using ServiceId and ServiceName.
			_dialogService.OnDialogCompleted += (Sender, selectedItems) =>
			{
				if (selectedItems.Count > 0)
				{
					var names = selectedItems.Select(x => x.ServiceName).Aggregate((x, y) => x + ", " + y);

					ServicesListId = String.Join(",", selectedItems.Select(x => x.ServiceId));
					ServicesNames = String.Join(", ", selectedItems.Select(x => x.ServiceName));

				}
				else
				{
					ServicesListId = string.Empty;
					ServicesNames = string.Empty;
				}

				UpdateChooseServicesSpinner();
			};
		}
		#endregion

		#region Clinics
		/// <summary>
		/// Change text box (et) on values from _dialogClinic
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
		/// Handle the selection made in _dialogClinic
		/// </summary>
		private void InitClinicsDataSource()
		{
			// Same rule, using ClinicId and Name; the city handler also empties these two values
			// when the location changes.
			_dialogClinic.OnDialogCompleted += (Sender, selectedItems) =>
			{
				if (selectedItems.Count > 0)
				{
					var names = selectedItems.Select(x => x.Name).Aggregate((x, y) => x + ", " + y);

					ClinicsListId = String.Join(",", selectedItems.Select(x => x.ClinicId));
					ClinicsNames = String.Join(", ", selectedItems.Select(x => x.Name));

				}
				else
				{
					ClinicsListId = string.Empty;
					ClinicsNames = string.Empty;
				}

				UpdateChooseClinicsSpinner();
			};
		}
		#endregion

		#region Specialities
		/// <summary>
		/// Change text box (et) on values from _dialogSpeciality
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
		/// Handle the selection made in _dialogSpeciality
		/// </summary>
		private void InitSpecialitiesDataSource()
		{
			// Same rule, using SpecialityId and SpecialityName.
			_dialogSpeciality.OnDialogCompleted += (sender, selectedItems) =>
			{
				if (selectedItems.Count > 0)// Если что-то выбрали
				{
					//Формируем названия разделенную запятыми стрку для вставки в поле объекта EditText
					var names = selectedItems.Select(x => x.SpecialityName).Aggregate((x, y) => x + ", " + y);

					//На случай если будет выбран сначала Офтальмолог(07), потом Ветеринар (01), далее Хиругр(05) - 
					//то переменная углубится по вспомогательной таблице и составит (07,01,05)
					SpecialityListId = String.Join(",", selectedItems.Select(x => x.SpecialityId));
					SpecialitiesNames = String.Join(", ", selectedItems.Select(x => x.SpecialityName));

				}
				else
				{
					SpecialityListId = string.Empty;
					SpecialitiesNames = string.Empty;
				}

				UpdateChooseSpecialitiesSpinner();

			};

		}
		#endregion

		#region City
		/// <summary>
		/// Change text box (et) on values from _dialogCity
		/// </summary>
		private void UpdateChooseCitySpinner()
		{
			// Shows empty text when there is no current city or it has no name; no placeholder is
			// used for the city.
			if (ManagerLocationCity.CurrentLocationCity != null && !string.IsNullOrEmpty(ManagerLocationCity.CurrentLocationCity.LocationName))
			{
				_etCity.Text = ManagerLocationCity.CurrentLocationCity.LocationName;
			}
			else
			{
				_etCity.Text = string.Empty;
			}
		}


		/// <summary>
		/// Picks the current city by locationId, falling back to the entry whose id is
		/// AllCountryLocationId. If neither exists, no selection handler is attached and the city
		/// field is left empty.
		/// </summary>
		private void FillLocations()
		{
			ManagerLocationCity.CurrentLocationCity = (from l in ManagerLocationCity.ListCityLocation
													   where l.LocationId == locationId
													   select l).FirstOrDefault();
			if (ManagerLocationCity.CurrentLocationCity == null)
			{
				ManagerLocationCity.CurrentLocationCity = (from l in ManagerLocationCity.ListCityLocation
														   where l.LocationId == ManagerLocationCity.AllCountryLocationId
														   select l).FirstOrDefault();
			}
			if (ManagerLocationCity.CurrentLocationCity != null)
			{
				int indexOfDefaultCityLocation = ManagerLocationCity.ListCityLocation.IndexOf(ManagerLocationCity.CurrentLocationCity);
				// Only the first selected item is used, and nothing is saved unless its id differs
				// from locationId. The new id then goes to settings. Only when it also differs
				// from SearchDialog.LocationId are the search data managers dropped, the clinic
				// choice cleared, ReloadClinics called and the clinic field redrawn with its
				// placeholder.
				_dialogCity.OnDialogCompleted += (sender, selectedItem) =>
				{
					if (selectedItem != null && selectedItem.Count > 0)
					{
						ManagerLocationCity.CurrentLocationCity = selectedItem[0];
						if (ManagerLocationCity.CurrentLocationCity.LocationId != locationId)
						{
							locationId = ManagerLocationCity.CurrentLocationCity.LocationId;
							SettingsDataContext.CurrentLocationId = locationId;
							if (locationId != SearchDialog.LocationId)
							{
								SearchDialog.LocationId = locationId;
								SearchDialog.ExpertDataManager = null;
								SearchDialog.ClinicDataManager = null;

								ClinicsListId = String.Empty;
								ClinicsNames = String.Empty;
								ReloadClinics();

								UpdateChooseClinicsSpinner();
							}
						}
						// Redrawn after any non-empty selection, even one that keeps the same
						// city.
						UpdateChooseCitySpinner();
					}
				};
			}
			UpdateChooseCitySpinner();
		}
		#endregion
		#endregion

	}
}
