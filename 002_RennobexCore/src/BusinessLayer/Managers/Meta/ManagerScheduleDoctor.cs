/*
 * Requests an expert's schedule list for a date range from the same endpoint used by
 * ManagerListScheduleMy, and keeps the outcome on the instance. After each LoadData, Status holds
 * the latest reply status. On Accepted, Data keeps the raw unpacked table and ListModelSchedule
 * the typed list built from it; on other statuses only Exception is set. Values from earlier calls
 * are not reset, so a failure after a success leaves the old Data and list in place.
 * ListModelSchedule stays null until the first successful load.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net;

using Rennobex.Core.DataAccessLayer;
using Rennobex.Core.BusinessLayer.Models.Meta;
using NorreRia.HTTP;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Managers.Meta
{
    public class ManagerScheduleDoctor
    {
        public ManagerScheduleDoctor()
        {

        }

        /// <summary>
        /// Raw table from the last Accepted reply; ListModelSchedule is built from its Records.
        /// </summary>
        public Table<ModelListSchedule> Data { get; private set; }
        public HttpStatusCode Status { get; private set; }
        public WebException Exception { get; private set; }

        public List<ModelListSchedule> ListModelSchedule { get; private set; }

        public async Task<HttpStatusCode> LoadData(DateTime dateFrom, DateTime dateTo)
        {
            string url = ApiHelper.Url + "ExpertScheduleListGet.jaxis";
            Parameters parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters, true);
            parameters.Add("BeginTime", DateEncoder.EncodeTimeStamp(dateFrom));
            parameters.Add("EndTime", DateEncoder.EncodeTimeStamp(dateTo));

            string data = parameters.GetParameters();

            TalkerAsync talker = new TalkerAsync();

            var result = await talker.Post(url, data, string.Empty, string.Empty, "application/x-www-form-urlencoded");
            // Stored before the check so Status reflects every call, successful or not.
            this.Status = result.Status;
            if (this.Status == HttpStatusCode.Accepted)
            {
                this.Data = new Table<ModelListSchedule>();
                this.Data.UnPackData(result.Message);

                this.ListModelSchedule = ApiHelper.ToListByType<ModelListSchedule>(Data.Records);
            }
            else
            {
                // Set only on failure and never cleared by a later success.
                this.Exception = result.Exception;
            }

            return this.Status;
        }
    }
}
