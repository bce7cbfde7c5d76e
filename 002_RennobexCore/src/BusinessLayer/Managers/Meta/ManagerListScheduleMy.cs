/*
 * Loads, per instance, an expert's schedule entries for a date range and the detail of a single
 * schedule, each with a form-encoded POST to the main API URL. Both methods add the base
 * parameters and then unpack the reply into a Table only when the status is Accepted. LoadSchedule
 * stores its result in ListModelSchedule and returns the status. LoadScheduleForItemDetail returns
 * the first record directly, without storing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Models.Meta;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;
using NorreRia.Transport;
using System.Net;

namespace Rennobex.Core.BusinessLayer.Managers.Meta
{
    public class ManagerListScheduleMy
    {
        public ManagerListScheduleMy()
        {
            this.ListModelSchedule = new List<ModelListSchedule>();
            this.ListModelScheduleItem = new List<ModelScheduleItem>();
        }

        public List<ModelListSchedule> ListModelSchedule { get; private set; }

        public List<ModelScheduleItem> ListModelScheduleItem { get; private set; }

        /// <summary>
        /// Sends both bounds as BeginTime and EndTime, each encoded with
        /// DateEncoder.EncodeTimeStamp; the returned status tells the caller whether
        /// ListModelSchedule was refreshed.
        /// </summary>
        public async Task<HttpStatusCode> LoadSchedule(DateTime dateFrom, DateTime dateTo)
        {
            string url = ApiHelper.Url + "ExpertScheduleListGet.jaxis";
            Parameters parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters, true);
            parameters.Add("BeginTime", DateEncoder.EncodeTimeStamp(dateFrom));
            parameters.Add("EndTime", DateEncoder.EncodeTimeStamp(dateTo));

            string data = parameters.GetParameters();

            TalkerAsync talker = new TalkerAsync();

            var result = await talker.Post(url, data, string.Empty, string.Empty, "application/x-www-form-urlencoded");

            // On any status other than Accepted, ListModelSchedule keeps whatever an earlier call
            // left in it.
            if (result.Status == HttpStatusCode.Accepted)
            {
                Table<ModelListSchedule> availableTimeList = new Table<ModelListSchedule>();

                availableTimeList.UnPackData(result.Message);

                if (availableTimeList.Records.Any())
                {
                    this.ListModelSchedule = ApiHelper.ToListByType<ModelListSchedule>(availableTimeList.Records);
                }
                else
                {
                    // An empty reply resets the list explicitly, so entries from a previously
                    // loaded range do not remain.
                    this.ListModelSchedule = new List<ModelListSchedule>();
                }
            }
            return result.Status;
        }

        /// <summary>
        /// Returns null when the status is not Accepted, when the reply has no records, or when the
        /// first record is not a ModelScheduleItem, so callers must check for null.
        /// </summary>
        public async Task<ModelScheduleItem> LoadScheduleForItemDetail(long scheduleId)
        {
            string url = ApiHelper.Url + "ExpertScheduleGet.jaxis";
            Parameters parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters, true);
            parameters.Add("ScheduleId", scheduleId);

            string data = parameters.GetParameters();

            TalkerAsync talker = new TalkerAsync();
            var result = await talker.Post(url, data, string.Empty, string.Empty, "application/x-www-form-urlencoded");

            if (result.Status == HttpStatusCode.Accepted)
            {
                Table<ModelScheduleItem> availableTimeList = new Table<ModelScheduleItem>();

                availableTimeList.UnPackData(result.Message);

                // The type check guards the cast below; any records after the first are ignored.
                if (availableTimeList.GetRecordList().Count > 0 && availableTimeList.GetRecordList()[0] is ModelScheduleItem)
                {
                   return (ModelScheduleItem)availableTimeList.GetRecordList()[0];
                }
            }
            return null;
        }
    }
}
