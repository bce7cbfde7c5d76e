/*
 * Sends requests that create and delete an order for a schedule slot and returns the HTTP status,
 * where Accepted means success. Each instance keeps its own error text. After every request,
 * SetMessageException from the base class records the server's message on failure and calls the
 * optional callback, and only then is the status returned.
 */
using System;
using Rennobex.Core.BusinessLayer.Models;
using NorreRia.Transport;
using System.Net;
using System.Threading.Tasks;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;

namespace Rennobex.Core.BusinessLayer.Managers
{
    public class ManagerOrder : ManagerException
    {
        public ManagerOrder(Action<string> messAct = null) : base(messAct) { }

        /// <summary>
        /// serviceIds is sent unchanged as one string. guuid and comment are added only when not
        /// null or empty, and the comment goes under the StrData key.
        /// </summary>
        public async Task<HttpStatusCode> AddOrder(long scheduleId, string serviceIds, string guuid = null, string comment = null)
        {
            string url = ApiHelper.Url + "OrderAdd.jaxis";
            Parameters parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters);
            parameters.Add("ScheduleId", scheduleId);
            if(!string.IsNullOrEmpty(guuid))
                parameters.Add("Guuid", guuid);
            if (!string.IsNullOrEmpty(comment))
                parameters.Add("StrData", comment);
            parameters.Add("ScheduleServiceIdList", serviceIds);
            string strparameters = parameters.GetParameters();


            TalkerAsync talker = new TalkerAsync();
            TalkerAsyncResult transport = await talker.Post(url, strparameters, string.Empty, string.Empty);
            SetMessageException(transport);

            return transport.Status;
        }

        public async Task<HttpStatusCode> DeleteOrder(long scheduleId, string guuid = null)
        {
            string url = ApiHelper.Url + "OrderDelete.jaxis";
            Parameters parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters);
            parameters.Add("ScheduleId", scheduleId);
            if (!string.IsNullOrEmpty(guuid))
                parameters.Add("Guuid", guuid);
            string strparameters = parameters.GetParameters();

            TalkerAsync talker = new TalkerAsync();
            TalkerAsyncResult transport = await talker.Post(url, strparameters, string.Empty, string.Empty);
            // Same failure handling as AddOrder: MessageException changes only when this request
            // fails.
            SetMessageException(transport);

            return transport.Status;
        }
    }
}
