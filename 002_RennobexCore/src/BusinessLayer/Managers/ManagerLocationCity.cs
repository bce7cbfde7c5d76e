/*
 * Holds app-wide static location state: the city list for regular search, a separate list for
 * medical tourism, the selected city of each, and the last request's status, unpacked table and
 * error. Both load methods post a location list request and rebuild their list with a synthetic
 * whole-country entry, id 0, always at index 0. Setting CurrentLocationCity pushes its coordinates
 * into ApiHelper, and GetNearestCity reads those coordinates to pick the closest loaded city, so
 * LoadData must run first for it to find anything. GeoIpGet maps an IP to a location id.
 */
using System;
using System.Collections.Generic;
using Rennobex.Core.BusinessLayer.Models;
using NorreRia.Transport;
using System.Net;
using System.Threading.Tasks;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;
using NorreRia.GIS;

namespace Rennobex.Core.BusinessLayer.Managers
{
    public static class ManagerLocationCity
    {
        /// <summary>
        /// Id of the synthetic whole-country entry; IsAllCountry compares against it, and GeoIpGet
        /// also returns 0 when it finds nothing.
        /// </summary>
        public const int AllCountryLocationId = 0;
        public const int MoscowLocationId = 18;
        /// <summary>
        /// Fallback coordinates, used by the whole-country entry and sent through ApiHelper when no
        /// city is selected.
        /// </summary>
        public const float AllCountryLocationLatitude = 55.75f;
        public const float AllCountryLocationLongitude = 37.6f;

        /// <summary>
        /// Shared by both load methods, so it holds whichever table was unpacked last.
        /// </summary>
        public static Table<ModelLocationCity> Data { get; private set; }
        public static HttpStatusCode Status { get; private set; }
        public static WebException Exception { get; private set; }
        public static List<ModelLocationCity> ListCityLocation { get; private set; }

        public static async Task<HttpStatusCode> LoadData()
        {
            // The list is reset and given the whole-country entry before the request, so after a
            // failed request it holds only that entry instead of the old cities.
            ListCityLocation = new List<ModelLocationCity>();
            AddAllCountry();

            string url = ApiHelper.Url + "LocationListGet.jaxis";
            Parameters parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters, true);
            parameters.Add("IsWithClinics", 1);
            parameters.Add("ServiceGroupCode", "record");
            string strparameters = parameters.GetParameters();

            TalkerAsync talker = new TalkerAsync();
            TalkerAsyncResult transport = await talker.Post(url, strparameters, string.Empty, string.Empty);

            Status = transport.Status;
            if(Status == HttpStatusCode.Accepted)
            {
                Data = new Table<ModelLocationCity>();
                Data.UnPackData(transport.Message);
                // Unpacking replaces the list, so the whole-country entry has to be inserted again
                // at index 0.
                ListCityLocation = ApiHelper.ToListByType<ModelLocationCity>(Data.Records);
                AddAllCountry();
            }
            else
                Exception = transport.Exception;

            return Status;
        }

        public static List<ModelLocationCity> ListCityLocationMedicalTourism { get; private set; }

        /// <summary>
        /// Unlike AddAllCountry, this entry gets no coordinates, only a fixed display name.
        /// </summary>
        private static void AddAllCountryMedicalTourism()
        {
            var loc = new ModelLocationCity();
            loc.LocationId = AllCountryLocationId;
            loc.LocationName = "Не важно";
            ListCityLocationMedicalTourism.Insert(0, loc);
        }

        private static ModelLocationCity _currentLocationCityMedicalTourism;
        /// <summary>
        /// Plain stored value; unlike CurrentLocationCity, setting it does not change the ApiHelper
        /// coordinates.
        /// </summary>
        public static ModelLocationCity CurrentLocationCitymedicalTourism
        {
            get
            {
                return _currentLocationCityMedicalTourism;
            }
            set
            {
                _currentLocationCityMedicalTourism = value;
            }
        }

        public static async Task<HttpStatusCode> LoadDataMedicalTourism(string countryCode=null, string serviceGroupCode = null)
        {
            ListCityLocationMedicalTourism = new List<ModelLocationCity>();
            AddAllCountryMedicalTourism();


            string url = ApiHelper.Url + "LocationListGet.jaxis";
            Parameters parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters, true);
            parameters.Add("IsWithClinics", 1);
            // ServiceGroupCode is sent only when given, while LoadData always sends "record".
            if (!string.IsNullOrEmpty(serviceGroupCode))
            {
                parameters.Add("ServiceGroupCode", serviceGroupCode);
            }

            string strparameters = parameters.GetParameters();

            TalkerAsync talker = new TalkerAsync();
            TalkerAsyncResult transport = await talker.Post(url, strparameters, string.Empty, string.Empty);

            Status = transport.Status;
            if (Status == HttpStatusCode.Accepted)
            {
                Data = new Table<ModelLocationCity>();
                Data.UnPackData(transport.Message);
                ListCityLocationMedicalTourism = ApiHelper.ToListByType<ModelLocationCity>(Data.Records);
                AddAllCountryMedicalTourism();
            }
            else
                Exception = transport.Exception;


            return Status;
        }


        private static void AddAllCountry()
        {
            var loc = new ModelLocationCity();
            loc.LocationId = AllCountryLocationId;
            loc.LocationLatitude = AllCountryLocationLatitude;
            loc.LocationLongitude = AllCountryLocationLongitude;
            // The display name comes from the localization helper, while the medical tourism entry
            // uses a fixed string.
            loc.LocationName = LocalizationConst.LocalizationHelper.Instance.NotMean;
            ListCityLocation.Insert(0, loc);
        }

        private static ModelLocationCity _currentLocationCity;
        public static ModelLocationCity CurrentLocationCity
        {
            get
            {
                return _currentLocationCity;
            }
            // Setting the city also sets the coordinates held by ApiHelper; null falls back to the
            // whole-country coordinates.
            set
            {
                _currentLocationCity = value;

                if(_currentLocationCity!= null)
                {
                    ApiHelper.Latitude = _currentLocationCity.LocationLatitude;
                    ApiHelper.Longitude = _currentLocationCity.LocationLongitude;
                }
                else
                {
                    ApiHelper.Latitude = AllCountryLocationLatitude;
                    ApiHelper.Longitude = AllCountryLocationLongitude;
                }
            }
        }

        public static bool IsAllCountry
        {
            get
            {
                // True when no city is selected or the selected one is the whole-country entry;
                // false only for a real city.
                return !((CurrentLocationCity != null && CurrentLocationCity.LocationId != AllCountryLocationId));
            }
        }

        public static ModelLocationCity NearestCityLocation { get; set; }
        public static void GetNearestCity()
        {
            // Coordinates of exactly 0,0 count as unknown and leave the selection unchanged.
            if (ApiHelper.Latitude != 0 || ApiHelper.Longitude != 0)
            {
                double lat = ApiHelper.Latitude;
                double lon = ApiHelper.Longitude;

                float dist = float.MaxValue;
                if (ListCityLocation != null)
                {
                    if (ListCityLocation.Count > 1)
                    {
                        // Starts at 1 to skip the whole-country entry. Example: for [whole
                        // country, A at 10, B at 4], A first replaces float.MaxValue, then B
                        // replaces A because 4 < 10, so B wins.
                        for (int i = 1; i < ListCityLocation.Count; i++)
                        {
                            double latI = Convert.ToDouble(ListCityLocation[i].LocationLatitude);
                            double lonI = Convert.ToDouble(ListCityLocation[i].LocationLongitude);
                            float _dist = ProjectionEngine.CalcDistanceExactly(lat, lon, latI, lonI);
                            if (_dist < dist)
                            {
                                dist = _dist;
                                NearestCityLocation = ListCityLocation[i];
                            }
                        }
                        // Assigning through the setter overwrites the ApiHelper coordinates with
                        // the chosen city's own, so a repeat call keeps the same city.
                        CurrentLocationCity = ListCityLocation.Find(c => c.LocationId == NearestCityLocation.LocationId);
                    }
                    else
                    {
                        // With only the whole-country entry loaded, that entry becomes the
                        // selection.
                        CurrentLocationCity = ListCityLocation[0];
                    }
                }
            }
        }

        public static ModelGeoIp GeoIp { get; set; }
        /// <summary>
        /// Returns the LocationId of the first record in the reply, or 0, the whole-country id,
        /// when the request fails or the reply is empty. Updates the shared Status but not
        /// Exception.
        /// </summary>
        public static async Task<int> GeoIpGet(string ip)
        {

            string url = ApiHelper.Url + "GeoIpGet.jaxis";
            Parameters parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters, true);
            parameters.Add("Ip", ip);
            string strparameters = parameters.GetParameters();

            TalkerAsync talker = new TalkerAsync();
            TalkerAsyncResult transport = await talker.Post(url, strparameters, string.Empty, string.Empty);

            Status = transport.Status;
            if (transport.Status == HttpStatusCode.Accepted)
            {
                Table<ModelGeoIp> tabGeoIp = new Table<ModelGeoIp>();
                tabGeoIp.UnPackData(transport.Message);
                List<Record> recordList = tabGeoIp.GetRecordList();
                if (recordList.Count > 0)
                {
                    ModelGeoIp modelGeoIp = recordList[0] as ModelGeoIp;
                    return modelGeoIp.LocationId;
                }
            }

            return 0;
        }


    }
}
