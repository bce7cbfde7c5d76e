/*
 * Sends expert-search requests to the ExpertSearch.jaxis endpoint as form-encoded POSTs and keeps
 * what comes back for paging. The constructors store filter values in fields. LoadData uses them
 * to choose between the short LoadExperts overload and the full filter overload, then adds each
 * successful page to CurrentResult. Each LoadExperts call sets Status and either Data or
 * Exception, and ListModelExpert reads Data back as a typed list. LoadFavorites, LoadVisitsCurrent
 * and LoadVisitsOld call the same endpoint with ContentType 1, 2 and 3 and append pages to their
 * own lists. Every request treats only HttpStatusCode.Accepted as success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Managers
{
    public class ManagerExpert
    {
        #region Поля

        /// <summary>
        /// If either date is DateTime.MinValue, LoadData takes the short LoadExperts path, which
        /// sends no filters beyond clinic, location and sort.
        /// </summary>
        private DateTime _dateFrom;
        private DateTime _dateTo;
        private int _timeFrom;
        /// <summary>
        /// The time and cost defaults are the values the full overload leaves out of the request,
        /// so an untouched filter adds no parameter.
        /// </summary>
        private int _timeTo = 24;
        private int _experFrom;
        private int _experTo = 50;
        private int _costMin;
        private int _costMax = 10000;
        private int _sortOrder = 2;
        private int _sortDirection;
        private int _locationId;
        /// <summary>
        /// Only the full constructor sets this, and it copies locationId. The full overload sends
        /// this value instead of its locationId argument when the search is medical tourism.
        /// </summary>
        private int _locationIdMedicalTourism;
        private bool _isOnlyWithPhoto;
        private string _expertName;
        private string _specialityIdList;
        private string _clinicIdList;
        private string _serviceIdList;
        private string _countryIdList;
        private string _dayOfWeekIdList;

        // Список Id для передачи на сервер
        private List<int> specialityFilterIdList;
        /// <summary>
        /// These are parsed by ApiHelper.ToListIds from the matching string fields. The default
        /// constructor leaves them all null, and the clinic constructor sets only the clinic list.
        /// </summary>
        private List<int> clinicFilterIdList;
        private List<int> serviceFilterIdList;
        private List<int> countryFilterIdList;

        private bool _isMedicalTourismSearch;
        private string _contentType;
        /// <summary>
        /// When a flag is true, the matching DateFrom or DateTo parameter is left out of the
        /// request, even if the date is set.
        /// </summary>
        private bool _dateStartIsClear;
        private bool _dateEndIsClear;

        #endregion

        #region Наборы данных

        /// <summary>
        /// All filters keep their field defaults here. Because both dates are MinValue, LoadData
        /// goes to the short overload. ListModelFavorites stays null until LoadFavorites runs.
        /// </summary>
        public ManagerExpert()
        {

            _dateFrom = _dateTo = DateTime.MinValue;
        }

        /// <summary>
        /// This constructor does not touch the dates, so they stay default(DateTime), which equals
        /// DateTime.MinValue. LoadData therefore takes the short path with only this clinic id.
        /// Because the parsed list holds one id, ShowClinic is false.
        /// </summary>
        public ManagerExpert(int clinicId, bool onlyWithPhoto = false)
        {
            _clinicIdList = clinicId.ToString();
            clinicFilterIdList = new List<int> { clinicId };
            _isOnlyWithPhoto = onlyWithPhoto;
            ListModelFavorites = new List<ModelExpert>();
        }


        /// <summary>
        /// locationId is stored twice. The LocationId setter later changes only _locationId, so a
        /// tourism search keeps sending the value given here.
        /// </summary>
        public ManagerExpert(DateTime dateFrom, DateTime dateTo, int timeFrom, int timeTo, int experFrom, int experTo, int costMin, int costMax, bool isOnlyWithPhoto, string expertName, string specialityIdList, string clinicIdList, int sortOrder, int sortDirection, int locationId, string serviceIdList, string countryIdList, string dayOfWeekIdList, bool isMedicalTourismSearch = false, string contentType = null, bool dateStartIsClear = true, bool dateEndIsClear = true)
        {
            _dateFrom = dateFrom;
            _dateTo = dateTo;
            _timeFrom = timeFrom;
            _timeTo = timeTo;
            _experFrom = experFrom;
            _experTo = experTo;
            _costMin = costMin;
            _costMax = costMax;
            _isOnlyWithPhoto = isOnlyWithPhoto;
            _expertName = expertName;
            _specialityIdList = specialityIdList;
            _clinicIdList = clinicIdList;
            specialityFilterIdList = ApiHelper.ToListIds(_specialityIdList);
            clinicFilterIdList = ApiHelper.ToListIds(_clinicIdList);

            _sortOrder = sortOrder;
            _sortDirection = sortDirection;
            _locationId = locationId;
            _serviceIdList = serviceIdList;
            serviceFilterIdList = ApiHelper.ToListIds(_serviceIdList); 
            _countryIdList = countryIdList;
            countryFilterIdList = ApiHelper.ToListIds(_countryIdList);
            _dayOfWeekIdList = dayOfWeekIdList;
            _isMedicalTourismSearch = isMedicalTourismSearch;
            _contentType = contentType;
            _locationIdMedicalTourism = locationId;
            _dateStartIsClear = dateStartIsClear;
            _dateEndIsClear = dateEndIsClear;
        }

        #endregion

        #region Свойства

        /// <summary>
        /// This is true when there is no clinic filter or the filter has more than one id. With a
        /// single id, as from the clinic constructor, it is false.
        /// </summary>
        public bool ShowClinic => clinicFilterIdList == null || clinicFilterIdList.Count > 1;

        public static int SortOrder { get; set; }

        public List<int> SpecialityIdList => specialityFilterIdList;

        public List<int> ClinicIdList => clinicFilterIdList;

        public List<int> ServiceIdList => serviceFilterIdList;

        public List<int> CountryIdList => countryFilterIdList;

        /// <summary>
        /// The setter affects the short overload and the non-tourism branch of the full overload,
        /// but not the LocationId sent in tourism mode.
        /// </summary>
        public int LocationId
        {
            set { _locationId = value; }
            get { return _locationId; }
        }

        #endregion

        #region Запросы

        /// <summary>
        /// Data is replaced only on an Accepted response. A failed request leaves the previous page
        /// in place.
        /// </summary>
        public Table<ModelExpert> Data { get; set; }

        public HttpStatusCode Status { get; set; }

        /// <summary>
        /// Exception is assigned only on failure and never cleared on success, so it can still hold
        /// an earlier error.
        /// </summary>
        public WebException Exception { get; set; }

        /// <summary>
        /// Each read builds a new list by casting every record of Data to ModelExpert. It returns
        /// null until the first successful load, and a record of another type would throw
        /// InvalidCastException.
        /// </summary>
        public List<ModelExpert> ListModelExpert
        {
            get
            {
                if (Data == null)
                {
                    return null;
                }
                var rr = new List<ModelExpert>();
                var records = Data.GetRecordList();
                foreach (var r in records)
                {
                    rr.Add((ModelExpert)r);
                }
                return rr;
            }
        }

        /// <summary>
        /// Запрос на получение списка врачей
        /// </summary>
        /// <param name="offset">Страница данных с которой начинать выборку</param>
        /// <param name="limit">Количество загружаемых записей</param>
        /// <param name="clinicIdList">Id клиник</param>
        public async Task<HttpStatusCode> LoadExperts(int offset, int limit, string clinicIdList)
        {
            // Sends only paging, the clinic list if it is non-empty, the shared
            // ApiHelper.SortOrder, this instance's _sortDirection, and the location if it is
            // non-zero.
            var url = ApiHelper.Url + "ExpertSearch.jaxis";
            var p = new Parameters("&");
            ApiHelper.AddBaseParameters(p, true);
            p.Add("Offset", offset);
            p.Add("Limit", limit);

            if (!string.IsNullOrEmpty(clinicIdList))
            {
                p.Add("ClinicIdList", clinicIdList);
            }

            p.Add("SortOrder", ApiHelper.SortOrder);
            p.Add("SortDirection", _sortDirection);

            if (_locationId != 0)
			{
				p.Add ("LocationId", _locationId);
			}

			//для сортировки по "геолокация" нам нужно передать координаты пользователя
			if (ApiHelper.SortOrder == 4)
			{
				// The decimal comma is swapped for a point so the coordinate reads the same in any
				// culture, for example 55,75 becomes 55.75.
				p.Add ("LatitudeCurrent", ApiHelper.Latitude.ToString ().Replace (',', '.'));
				p.Add ("LongitudeCurrent", ApiHelper.Longitude.ToString ().Replace (',', '.'));
			}

            var parameters = p.GetParameters();
            var taker = new TalkerAsync();
            // The encoded parameter string is posted as a form body. The two empty strings are
            // passed through unchanged.
            var task = taker.Post(url, parameters, string.Empty, string.Empty,
                "application/x-www-form-urlencoded");
            var result = await task;
            Status = result.Status;
            // Only 202 Accepted counts as success. Any other status, 200 OK included, goes to the
            // else branch and stores the transport exception.
            if (Status == HttpStatusCode.Accepted)
            {
                Data = new Table<ModelExpert>();
                Data.UnPackData(result.Message);
            }
            else
            {
                Exception = result.Exception;
            }
            return Status;
        }

        /// <summary>
        /// Запрос на получение списка врачей
        /// </summary>
        /// <param name="offset">Страница данных с которой начинать выборку</param>
        /// <param name="limit">Количество загружаемых записей</param>
        /// <param name="dateFrom">Дата с</param>
        /// <param name="dateTo">Дата по</param>
        /// <param name="timeFrom">Время с</param>
        /// <param name="timeTo">Время по</param>
        /// <param name="costMin">Расходы от</param>
        /// <param name="costMax">Расходы до</param>
        /// <param name="experienceMin">Стаж от</param>
        /// <param name="experienceMax">Стаж до</param>
        /// <param name="isOnlyWithPhoto">Только с фото</param>
        /// <param name="expertName">Имя эксперта</param>
        /// <param name="specialityIdList">Список Id специальностей</param>
        /// <param name="clinicIdList">Список Id клиник</param>
        /// <param name="sortDirection">Сортировка по рейтингу по возрастанию или убыванию</param>
        /// <param name="locationId">Id выбранного города</param>
        /// <param name="serviceIdList">Id выбранных услуг</param>
        /// <param name="countryIdList">Id выбранных стран</param>
        /// <param name="dayOfWeekIdList">Id выбранных дней недели</param>
        public async Task<HttpStatusCode> LoadExperts(int offset, int limit, DateTime dateFrom, DateTime dateTo, int timeFrom = 0,
            int timeTo = 24, int experienceMin = 0, int experienceMax = 50, int costMin = 0, int costMax = 10000,
            bool isOnlyWithPhoto = false, string expertName = null, string specialityIdList = null,
            string clinicIdList = null, int sortOrder = 1, int sortDirection = 0, int locationId = 0, string serviceIdList = null, string countryIdList = null, string dayOfWeekIdList = null, bool isMedicalTourismSearch = false, string contentType=null, bool dateStartIsClear = true, bool dateEndIsClear = true)
        {
            // Most filters are added only when they differ from their no-filter value, so the
            // server sees only the constraints that are actually set.
            var url = ApiHelper.Url + "ExpertSearch.jaxis";
            var p = new Parameters("&");

            ApiHelper.AddBaseParameters(p, true);
            p.Add("Offset", offset);
            p.Add("Limit", limit);

            // Tourism mode sends the country list under the name CountryId, a fixed
            // ServiceGroupCode and the stored tourism location. It sends no SortOrder or
            // SortDirection.
            if (isMedicalTourismSearch)
            {
                if (!string.IsNullOrEmpty(countryIdList))
                {
                    p.Add("CountryId", countryIdList);
                }
                p.Add("ServiceGroupCode", "tourism");
                if (_locationIdMedicalTourism != 0)
                {
                    p.Add("LocationId", _locationIdMedicalTourism);
                }
            }
            else
            {
                // Outside tourism mode the locationId argument is used, and the sort comes from
                // ApiHelper.SortOrder, not from the sortOrder argument.
                if (locationId != 0)
                {
                    p.Add("LocationId", locationId);
                }
                p.Add("SortOrder", ApiHelper.SortOrder);
                p.Add("SortDirection", sortDirection);
            }

            if (!String.IsNullOrEmpty(contentType))
            {
                p.Add("ContentType", contentType);
            }

            // With the default flag values, neither date reaches the server, whatever dateFrom and
            // dateTo hold.
            if (!dateStartIsClear)
            {
                p.Add("DateFrom", DateEncoder.EncodeTimeStamp(dateFrom, DateEncoder.Filling.Date));
            }

            if (!dateEndIsClear)
            {
                p.Add("DateTo", DateEncoder.EncodeTimeStamp(dateTo, DateEncoder.Filling.Date));
            }

            // Hours 0 and 24 mark an open time range. For example, timeFrom 9 with timeTo 24 sends
            // only TimeFrom.
            if (timeFrom != 0)
            {
                p.Add("TimeFrom", DateEncoder.EncodeTime(timeFrom));
            }

            if (timeTo != 0 && timeTo != 24)
            {
                p.Add("TimeTo", DateEncoder.EncodeTime(timeTo));
            }

            // A costMin of 0 means no lower bound. A costMax of 0 or 10000 means no upper bound.
            // For example, 500 to 10000 sends only CostMin=500.
            if (costMin != 0)
            {
                p.Add("CostMin", costMin);
            }

            if (costMax != 0 && costMax != 10000)
            {
                p.Add("CostMax", costMax);
            }

            // The day-of-week list is sent under the name ClinicWorkDays.
            if (!string.IsNullOrEmpty(dayOfWeekIdList))
            {
                p.Add("ClinicWorkDays", dayOfWeekIdList);
            }

            if (!string.IsNullOrEmpty(serviceIdList))
            {
                p.Add("ServicesIdList", serviceIdList);
            }

            if (!string.IsNullOrEmpty(specialityIdList))
            {
                p.Add("SpecialityIdList", specialityIdList);
            }

            if (!string.IsNullOrEmpty(clinicIdList))
            {
                p.Add("ClinicIdList", clinicIdList);
            }

            if (!string.IsNullOrEmpty(expertName))
            {
                p.Add("ExpertName", expertName);
            }


				//для сортировки по "геолокация" нам нужно передать координаты пользователя
				if (ApiHelper.SortOrder == 4)
				{
					// This geolocation block runs in both tourism and regular mode whenever
					// ApiHelper.SortOrder is 4.
					p.Add ("LatitudeCurrent", ApiHelper.Latitude.ToString ().Replace (',', '.'));
					p.Add ("LongitudeCurrent", ApiHelper.Longitude.ToString ().Replace (',', '.'));
				}
			



            var parameters = p.GetParameters();
            var taker = new TalkerAsync();
            var task = taker.Post(url, parameters, string.Empty, string.Empty, "application/x-www-form-urlencoded");
            var result = await task;



            // Success handling is the same as in the short overload: Data on Accepted, Exception
            // otherwise.
            Status = result.Status;
            if (Status == HttpStatusCode.Accepted)
            {
                Data = new Table<ModelExpert>();
                Data.UnPackData(result.Message);
            }
            else
            {
                Exception = result.Exception;
            }
            return Status;
        }

        /// <summary>
        /// Результат на текущую выборку
        /// </summary>
        public List<ModelExpert> CurrentResult { get; private set; }

        /// <summary>
        /// Запрос за данными списка врачей
        /// </summary>
        /// <param name="limit">Лимит</param>
        /// <param name="offset">Смещение</param>
        public async Task<HttpStatusCode> LoadData(int limit, int offset)
        {
            HttpStatusCode result;
            // Either date alone being MinValue is enough to drop every stored filter except
            // clinic, location and sort direction.
            if (_dateFrom == DateTime.MinValue || _dateTo == DateTime.MinValue)
            {
                // В разделе Докторов в таблице нет информации по датам, чтобы небыло путаницы  - не передаём даты с этой страницы
                result =
                    await
                        LoadExperts(offset, limit, _clinicIdList);
            }
            else
            {
                // Every stored field is forwarded here, and the date-clear flags decide whether
                // the dates are actually sent.
                result =
                    await
                        LoadExperts(offset, limit, _dateFrom, _dateTo,
                            _timeFrom, _timeTo, _experFrom, _experTo, _costMin, _costMax, _isOnlyWithPhoto,
                            _expertName, _specialityIdList, _clinicIdList, _sortOrder, _sortDirection,
                            _locationId, _serviceIdList, _countryIdList, _dayOfWeekIdList, _isMedicalTourismSearch, _contentType, _dateStartIsClear, _dateEndIsClear);

            }

            // The first successful page becomes CurrentResult and later pages are appended.
            // Nothing in this class clears it, so repeating an offset duplicates records.
            if (result == HttpStatusCode.Accepted)
            {
                if (CurrentResult == null)
                {
                    // ListModelExpert returns a new list, so later AddRange calls do not change
                    // Data.
                    CurrentResult = ListModelExpert;
                }
                else
                {
                    CurrentResult.AddRange(ListModelExpert);
                }
            }
            return result;
        }


        /// <summary>
        /// Builds a query-string URL with base parameters using staleCache and the image name. It
        /// sends no request itself.
        /// </summary>
        public static string GetImageUrl(string image)
        {
            var url = ApiHelper.Url + "ClinicImageGet.jaxis";
            var p = new Parameters("&");
            ApiHelper.AddBaseParameters(p, staleCache:true);
            p.Add("Image", image);
            return url + "?" + p.GetParameters();
        }

        public List<ModelExpert> CurrentResultFavorites { get; private set; }

        public List<ModelExpert> ListModelFavorites { get; private set; }

        /// <summary>
        /// ListModelFavorites is reset first, so after a failed request it is empty rather than
        /// holding the previous page.
        /// </summary>
        public async Task<HttpStatusCode> LoadFavorites(int limit, int offset)
        {
            ListModelFavorites = new List<ModelExpert>();
            var url = ApiHelper.Url + "ExpertSearch.jaxis";
            var p = new Parameters("&");
            ApiHelper.AddBaseParameters(p, true);
            p.Add("Limit", limit);
            p.Add("Offset", offset);
            // ContentType 1 selects the favorites result set from the same search endpoint.
            p.Add("ContentType", 1);

            var parameters = p.GetParameters();
            var taker = new TalkerAsync();
            var task = taker.Post(url, parameters, string.Empty, string.Empty,
                "application/x-www-form-urlencoded");
            var result = await task;

            if (result.Status == HttpStatusCode.Accepted)
            {
                var data = new Table<ModelExpert>();
                data.UnPackData(result.Message);

                // Unlike the visit loaders, an empty page still sets CurrentResultFavorites on the
                // first call, to an empty list.
                if (data.Records.Any())
                {
                    ListModelFavorites = ApiHelper.ToListByType<ModelExpert>(data.Records);
                }

                // The first page's list object itself becomes the accumulator, so later AddRange
                // calls also grow the list that was ListModelFavorites at that time.
                if (CurrentResultFavorites == null)
                {
                    CurrentResultFavorites = ListModelFavorites;
                }
                else
                {
                    CurrentResultFavorites.AddRange(ListModelFavorites);
                }
            }

            return result.Status;
        }

        public ModelExpert CurrentPotential { get; private set; }

        public List<ModelExpert> CurrentResultCurrent { get; private set; }

        public List<ModelExpert> ListModelCurrent { get; private set; }

        /// <summary>
        /// A potentialId of 0 requests a page of current visits. Any other value requests that
        /// single entry and sends no paging parameters.
        /// </summary>
        public async Task<HttpStatusCode> LoadVisitsCurrent(int limit = 20, int offset = 0, long potentialId = 0)
        {
            // The list is reset before the request, so a failed or empty response leaves it empty.
            ListModelCurrent = new List<ModelExpert>();
            var url = ApiHelper.Url + "ExpertSearch.jaxis";
            var p = new Parameters("&");
            ApiHelper.AddBaseParameters(p, true);
            if (potentialId == 0)
            {
                p.Add("Limit", limit);
                p.Add("Offset", offset);
            }
            else
            {
                p.Add("PotentialId", potentialId);
            }
            // ContentType 2 selects current visits.
            p.Add("ContentType", 2);

            var parameters = p.GetParameters();
            var taker = new TalkerAsync();
            var task = taker.Post(url, parameters, string.Empty, string.Empty,
                "application/x-www-form-urlencoded");
            var result = await task;

            if (result.Status == HttpStatusCode.Accepted)
            {
                var data = new Table<ModelExpert>();
                data.UnPackData(result.Message);

                // An empty response changes neither CurrentResultCurrent nor CurrentPotential.
                if (data.Records.Any())
                {
                    ListModelCurrent = ApiHelper.ToListByType<ModelExpert>(data.Records);

                    // Only paged requests add to CurrentResultCurrent. A single-entry lookup
                    // updates ListModelCurrent and CurrentPotential instead.
                    if (potentialId == 0)
                    {
                        if (CurrentResultCurrent == null)
                        {
                            CurrentResultCurrent = ListModelCurrent;
                        }
                        else
                        {
                            CurrentResultCurrent.AddRange(ListModelCurrent);
                        }
                    }
                    else
                    {
                        var records = data.GetRecordList();
                        if (records.Count > 0)
                        {
                            // The as cast yields null for a record that is not a ModelExpert, so
                            // CurrentPotential can become null even when records exist.
                            var modelVisit = records[0] as ModelExpert;
                            CurrentPotential = modelVisit;
                        }
                    }
                }
            }

            return result.Status;
        }

        public List<ModelExpert> CurrentResultOld { get; private set; }

        public List<ModelExpert> ListModelOld { get; private set; }

        /// <summary>
        /// This pages past visits with ContentType 3. If the first page is empty, CurrentResultOld
        /// stays null.
        /// </summary>
        public async Task<HttpStatusCode> LoadVisitsOld(int limit, int offset)
        {
            // The list is reset before the request, so after a failure it is empty.
            ListModelOld = new List<ModelExpert>();
            var url = ApiHelper.Url + "ExpertSearch.jaxis";
            var p = new Parameters("&");
            ApiHelper.AddBaseParameters(p, true);
            p.Add("Limit", limit);
            p.Add("Offset", offset);
            p.Add("ContentType", 3);

            var parameters = p.GetParameters();
            var taker = new TalkerAsync();
            var task = taker.Post(url, parameters, string.Empty, string.Empty,
                "application/x-www-form-urlencoded");
            var result = await task;

            if (result.Status == HttpStatusCode.Accepted)
            {
                var data = new Table<ModelExpert>();
                data.UnPackData(result.Message);

                if (data.Records.Any())
                {
                    ListModelOld = ApiHelper.ToListByType<ModelExpert>(data.Records);

                    // As in the other loaders, the first page's list becomes the accumulator, and
                    // it is only ever appended to.
                    if (CurrentResultOld == null)
                    {
                        CurrentResultOld = ListModelOld;
                    }
                    else
                    {
                        CurrentResultOld.AddRange(ListModelOld);
                    }
                }
            }

            return result.Status;
        }

        #endregion
    }
}
