/*
 * Builds the medical tourism search filter dialog: a doctor surname field and pickers for country,
 * city, speciality, service and clinic. Each picker writes its choice into static properties as a
 * comma-separated id list plus a display string, so the choices outlive the dialog and appear
 * again the next time it opens. InitDataSources fills the manager lists the pickers read; while a
 * list is empty, touching its field only asks the user to wait. Search runs
 * SearchDialog.PerformSearch, refreshes the phone or tablet map through its static action, and
 * then closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Managers.Meta;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.BusinessLayer.Models.Meta;

namespace Rennobex.Droid
{
	/// <summary>
	/// Фильтр поиска врачей медицинского туризма: фамилия, страна, город, специальность, услуга, клиника.
	/// Выбранное хранится в статических полях, их читает SearchDialog.PerformSearch(..., isMedicalTourismSearch: true).
	/// </summary>
	public class SearchMedicalTourismDialog : DialogFragment
	{
		public static string DoctorSurnameTextField { get; set; }

		public static string CountryListId { get; set; }
		public static string CountryNames { get; set; }

		/// <summary>
		/// The id of the one chosen city, or 0 when the city selection is empty.
		/// </summary>
		public static int LocationIdMedicalTourism { get; set; }

		public static string SpecialityListId { get; set; }
		public static string SpecialitiesNames { get; set; }

		public static string ServicesListId { get; set; }
		public static string ServicesNames { get; set; }

		public static string ClinicsListId { get; set; }
		public static string ClinicsNames { get; set; }

		/// <summary>
		/// The activity passed to the constructor, used for PerformSearch and the pickers, apart
		/// from the Activity property used while building the view.
		/// </summary>
		private Activity _activity;
		private AlertDialog _dialog;

		private EditText _etDoctorSurname;
		private EditText _etCountry;
		private EditText _etCity;
		private EditText _etSpeciality;
		private EditText _etService;
		private EditText _etClinic;

		public SearchMedicalTourismDialog(Activity act)
		{
			_activity = act;
		}

		/// <summary>
		/// Загружает списки фильтра: страны, города, специальности, услуги и клиники медицинского туризма.
		/// </summary>
		public static async Task InitDataSources()
		{
			var managerCountry = new ManagerCountry();
			// Country entities are built only after an Accepted load; the other lists are loaded
			// one after another and their statuses are not checked.
			if (await managerCountry.LoadData(true) == HttpStatusCode.Accepted)
			{
				managerCountry.GetBusinessEntities();
			}

			await ManagerLocationCity.LoadDataMedicalTourism(null, "tourism");
			await ManagerListSpeciality.LoadData(true);
			await ManagerListService.LoadData(true);
			await ManagerListClinics.LoadData(true);
		}

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			AlertDialog.Builder builder = new AlertDialog.Builder(Activity);

			View view = Activity.LayoutInflater.Inflate(Resource.Layout.SearchExpertMedicalTourismDialog, null);

			_etDoctorSurname = view.FindViewById<EditText>(Resource.Id.edit_text_doctor_lastname);
			_etDoctorSurname.Text = DoctorSurnameTextField;
			// Each edit goes straight to the static field, so the surname is kept even when the
			// dialog is canceled.
			_etDoctorSurname.TextChanged += (sender, e) => DoctorSurnameTextField = _etDoctorSurname.Text;

			_etCountry = view.FindViewById<EditText>(Resource.Id.edit_text_country);
			InitPicker(_etCountry, ManagerCountry.ListModelCountries, CountryNames, true, selected =>
			{
				// For example, countries with ids 3 and 7 named A and B give CountryListId "3,7"
				// and CountryNames "A, B".
				CountryListId = string.Join(",", selected.Select(x => x.CountryId));
				CountryNames = string.Join(", ", selected.Select(x => x.Name));
				return CountryNames;
			});

			_etCity = view.FindViewById<EditText>(Resource.Id.edit_text_city);
			var city = ManagerLocationCity.CurrentLocationCitymedicalTourism;
			// The city picker is single-choice and starts at the position
			// StaticData.GetPositionOfCurrentCity returns.
			InitPicker(_etCity, ManagerLocationCity.ListCityLocationMedicalTourism, city == null ? null : city.LocationName, false, selected =>
			{
				ManagerLocationCity.CurrentLocationCitymedicalTourism = selected.FirstOrDefault();
				// An empty selection sets the current city to null and the id to 0, since both use
				// FirstOrDefault.
				LocationIdMedicalTourism = selected.Select(x => x.LocationId).FirstOrDefault();
				return string.Join(", ", selected.Select(x => x.LocationName));
			}, StaticData.GetPositionOfCurrentCity(true));

			_etSpeciality = view.FindViewById<EditText>(Resource.Id.edit_text_speciality);
			InitPicker(_etSpeciality, ManagerListSpeciality.ListModelSpecialityMedicalTourism, SpecialitiesNames, true, selected =>
			{
				SpecialityListId = string.Join(",", selected.Select(x => x.SpecialityId));
				SpecialitiesNames = string.Join(", ", selected.Select(x => x.SpecialityName));
				return SpecialitiesNames;
			});

			_etService = view.FindViewById<EditText>(Resource.Id.edit_text_service);
			InitPicker(_etService, ManagerListService.ListModelServiceMedicalTourism, ServicesNames, true, selected =>
			{
				ServicesListId = string.Join(",", selected.Select(x => x.ServiceId));
				ServicesNames = string.Join(", ", selected.Select(x => x.ServiceName));
				return ServicesNames;
			});

			_etClinic = view.FindViewById<EditText>(Resource.Id.edit_text_clinic);
			InitPicker(_etClinic, ManagerListClinics.ListModelClinicsMedicalTourism, ClinicsNames, true, selected =>
			{
				ClinicsListId = string.Join(",", selected.Select(x => x.ClinicId));
				ClinicsNames = string.Join(", ", selected.Select(x => x.ClinicName));
				return ClinicsNames;
			});

			// Null handlers leave the buttons unwired here; OnStart attaches the real ones.
			builder.SetView(view)
				.SetNegativeButton(GetString(Resource.String.cancel), (EventHandler<DialogClickEventArgs>)null)
				.SetPositiveButton(GetString(Resource.String.search), (EventHandler<DialogClickEventArgs>)null);
			_dialog = builder.Create();
			return _dialog;
		}

		public override void OnStart()
		{
			base.OnStart();
			// OnStart can run more than once for one dialog, so each handler is removed before it
			// is added and never fires twice. Handling the buttons' Click directly leaves closing
			// the dialog to DoSearch and DoCancel, so it stays open during the search.
			_dialog.GetButton((int)DialogButtonType.Negative).Click -= DoCancel;
			_dialog.GetButton((int)DialogButtonType.Negative).Click += DoCancel;
			_dialog.GetButton((int)DialogButtonType.Positive).Click -= DoSearch;
			_dialog.GetButton((int)DialogButtonType.Positive).Click += DoSearch;
		}

		public async void DoSearch(object sender, EventArgs e)
		{
			// The dialog is dismissed only after the search has been awaited and the map
			// refreshed.
			await SearchDialog.PerformSearch(_activity, false, true, true, false);
			if (!HomeScreen.IsTablet)
			{
				if (GmapSearchMedicalTourismActivity.FillMap != null)
					GmapSearchMedicalTourismActivity.FillMap();
			}
			else if (GmapSearchMedicalTourismActivityBaseTabletActivity.FillMapTabletAction != null)
			{
				GmapSearchMedicalTourismActivityBaseTabletActivity.FillMapTabletAction();
			}

			_dialog.Dismiss();
		}

		public void DoCancel(object sender, EventArgs e)
		{
			_dialog.Dismiss();
		}

		/// <summary>
		/// Поле et открывает выбор из items; onSelected запоминает выбор и возвращает текст поля.
		/// </summary>
		private void InitPicker<T>(EditText et, List<T> items, string text, bool multipleSelection, Func<IList<T>, string> onSelected, int currentIndex = -1)
		{
			// A null or empty text shows the no-selection string instead.
			et.Text = string.IsNullOrEmpty(text) ? GetString(Resource.String.spinner_no_selection) : text;
			// One picker is created per field and reused on every touch.
			var picker = new GenericMultiSelectDialog<T>(_activity, items, GetString(Resource.String.spinner_no_selection), multipleSelection, false, currentIndex);
			picker.OnDialogCompleted += (dialog, selected) =>
			{
				var names = onSelected(selected);
				et.Text = string.IsNullOrEmpty(names) ? GetString(Resource.String.spinner_no_selection) : names;
			};
			et.Touch += (sender, e) =>
			{
				// Touch fires for down, move and up; only the up event opens the picker, and not
				// while picker.Dialog is set.
				if (e.Event.ActionMasked != MotionEventActions.Up || picker.Dialog != null)
					return;

				// A null or empty list means the data sources are not filled yet, so the user is
				// asked to wait.
				if (items == null || items.Count == 0)
				{
					StaticData.ShowMessage(_activity, GetString(Resource.String.msg_wait_load_search), false);
					return;
				}

				picker.Show(FragmentManager, "dialog_tag");
			};
		}
	}
}
