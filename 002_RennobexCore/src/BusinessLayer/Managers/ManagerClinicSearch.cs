/*
 * Runs clinic searches against the ClinicSearch endpoint and keeps the results for callers.
 * ClinicSearch turns its filter arguments into form parameters, sending only those that differ
 * from their defaults. On an Accepted reply it unpacks the table into Data and copies the records
 * into CurrentResult through the ListModelClinic getter. That getter also refills the static
 * ListModelClinics on every read, so the shared list reflects the latest read from any instance.
 * LoadFavoritesClinics posts to the same endpoint with an optional InFavorites value and fills a
 * separate list.
 */
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;
using NorreRia.Transport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Rennobex.Core.BusinessLayer.Managers
{
    public class ManagerClinicSearch : ManagerException
    {
        public static List<ModelClinicSearch> ListModelClinics { get; private set; }
        public Table<ModelClinicSearch> Data { get; set; }
        public List<ModelClinicSearch> CurrentResult { get; private set; }

        /// <summary>
        /// Builds new lists from Data on each read and returns null before any successful search.
        /// As a side effect it replaces the static ListModelClinics.
        /// </summary>
        public List<ModelClinicSearch> ListModelClinic
        {
            get
            {
                if (Data == null)
                    return null;

                var listModelCLinic = new List<ModelClinicSearch>();
                var list = Data.GetRecordList();
                ListModelClinics = new List<ModelClinicSearch>();
                foreach (ModelClinicSearch model in list)
                {
                    listModelCLinic.Add(model);
                    ListModelClinics.Add(model);
                }
                return listModelCLinic;
            }
        }

        public ModelMessageExceptionObj MessageException { get; private set; }

        public ManagerClinicSearch(Action<string> messAct = null) : base (messAct)
        {

        }

        public async Task<HttpStatusCode> ClinicSearch(
            DateTime dateFrom, 
            DateTime dateTo,
            int timeFrom = 0, 
            int timeTo = 24,
            int experienceMin = 0,
            int experienceMax = 50,
            int costMin = 0,
            int costMax = 10000,
            bool isOnlyWithPhoto = false,
            string expertName = null,
            string clinicName = null,
            string specialityIdList = null,
            string clinicIdList = null, 
            int sortOrder = 1,
            int sortDirection = 0,
            int locationId = 0,
            string serviceIdList = null,
            string daysOfWeekIdList = null,
            bool dateStartIsClear = true,
            bool dateEndIsClear = true
            )
        {
            // Cleared first so a value from an earlier call does not carry into this one.
            MessageException = null;

            var url = ApiHelper.Url + "ClinicSearch" + ".jaxis";
            var parameters = new Parameters("&");

            ApiHelper.AddBaseParameters(parameters);
            // A filter is sent only when set. A zero location and null or empty strings are left
            // out, so the server never receives them.
            if (locationId != 0)
                parameters.Add("LocationId", locationId);
            // dateFrom and dateTo must always be passed, but each is sent only when its IsClear
            // flag is false. Both are encoded as UTC timestamps.
            if (!dateStartIsClear)
                parameters.Add("DateFrom",
                    DateEncoder.EncodeTimeStamp(dateFrom, DateEncoder.Filling.Utc));
            if (!dateEndIsClear)
                parameters.Add("DateTo", DateEncoder.EncodeTimeStamp(dateTo, DateEncoder.Filling.Utc));
            if (!string.IsNullOrEmpty(daysOfWeekIdList))
                parameters.Add("ClinicWorkDays", daysOfWeekIdList);
            if (!string.IsNullOrEmpty(serviceIdList))
                parameters.Add("ServicesIdList", serviceIdList);
            if (!string.IsNullOrEmpty(specialityIdList))
                parameters.Add("SpecialityIdList", specialityIdList);
            if (!string.IsNullOrEmpty(clinicIdList))
                parameters.Add("ClinicIdList", clinicIdList);
            if (!string.IsNullOrEmpty(expertName))
                parameters.Add("ExpertName", expertName);
            if (!string.IsNullOrEmpty(clinicName))
                parameters.Add("ClinicName", clinicName);
            // Values at the default bounds are dropped. timeFrom 0 sends nothing, and timeTo is
            // sent unless it is 0 or 24. For example, timeTo 18 is sent, while 24 is omitted.
            if (timeFrom != 0)
                parameters.Add("TimeFrom", DateEncoder.EncodeTime(timeFrom));
            if (timeTo != 0 && timeTo != 24)
                parameters.Add("TimeTo", DateEncoder.EncodeTime(timeTo));
            // Cost bounds follow the same rule with defaults 0 and 10000. For example, costMax
            // 5000 is sent, but 10000 or 0 is omitted.
            if (costMin != 0)
                parameters.Add("CostMin", costMin);
            if (costMax != 0 && costMax != 10000)
                parameters.Add("CostMax", costMax);

            var param = parameters.GetParameters();
            var talker = new TalkerAsync();
            var tAsyncResult = await talker.Post(url, param, string.Empty, string.Empty, "application/x-www-form-urlencoded");

            // On any status other than Accepted, Data and CurrentResult keep their earlier values,
            // and the status is returned unchanged.
            if (tAsyncResult.Status == HttpStatusCode.Accepted)
            {
                Data = new Table<ModelClinicSearch>();
                Data.UnPackData(tAsyncResult.Message);
                CurrentResult = ListModelClinic;
            }
            return tAsyncResult.Status;
        }

        private void UnPackMessageException(TalkerAsyncResult transport)
        {
            var table = new Table<ModelMessageExceptionObj>();
            table.UnPackData(transport.Message);
            MessageException = table.Records[0] as ModelMessageExceptionObj;
        }


        //Favorites
        public List<ModelClinicSearch> ListModelFavoritesClinics { get; private set; }

        /// <summary>
        /// The list is emptied first, so a failed request or an empty reply leaves it empty rather
        /// than holding the previous result. A contentType of 0 omits InFavorites and sends only
        /// the base parameters.
        /// </summary>
        public async Task<HttpStatusCode> LoadFavoritesClinics(int contentType = 0)
        {
            ListModelFavoritesClinics = new List<ModelClinicSearch>();
            var url = ApiHelper.Url + "ClinicSearch" + ".jaxis";
            var parameters = new Parameters("&");

            ApiHelper.AddBaseParameters(parameters);

            if (contentType != 0)
                parameters.Add("InFavorites", contentType);

            var param = parameters.GetParameters();
            var talker = new TalkerAsync();
            var tAsyncResult = await talker.Post(url, param, string.Empty, string.Empty, "application/x-www-form-urlencoded");

            // Only Accepted fills the list. Every other status passes through the switch, and the
            // empty list is kept.
            switch (tAsyncResult.Status)
            {
                case HttpStatusCode.Accepted:
                    var table = new Table<ModelClinicSearch>();
                    table.UnPackData(tAsyncResult.Message);
                    if (table.Records.Any())
                        ListModelFavoritesClinics = ApiHelper.ToListByType<ModelClinicSearch>(table.Records);
                    break;
            }
            return tAsyncResult.Status;
        }
    }
}
