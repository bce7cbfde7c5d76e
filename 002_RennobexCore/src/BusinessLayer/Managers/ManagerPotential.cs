/*
 * Wraps four potential endpoints (publish, add, edit, delete), each posting form-encoded
 * parameters to a .jaxis URL built from ApiHelper.Url. Every method first clears the shared static
 * MessageException. It then sets it from the response body only when the status is not Accepted.
 * Publish, edit and delete return the raw status, while add returns the new identifier or 0.
 */
namespace Rennobex.Core.BusinessLayer.Managers
{
    using System;
    using System.Net;
    using System.Security.Cryptography;
    using System.Threading.Tasks;

    using Rennobex.Core;
    using Rennobex.Core.BusinessLayer;
    using Rennobex.Core.BusinessLayer.Models;
    using Rennobex.Core.DataAccessLayer;

    using NorreRia.HTTP;
    using NorreRia.Transport;


    public class ManagerPotential
    {
        public ManagerPotential()
        {
        }

        /// <summary>
        /// This is static and shared by all four methods, so it describes only the most recent
        /// call. Since UnPackMessageException never returns null, a null value after a call means
        /// its status was Accepted.
        /// </summary>
        public static ModelMessageExceptionObj MessageException { get; private set; }

        /// <summary>
        /// Sends only the base parameters plus PotentialId, and the caller checks the returned
        /// status against Accepted.
        /// </summary>
        public static async Task<HttpStatusCode> PotentialPublish(long potentialId)
        {
            MessageException = null;
            string url = ApiHelper.Url + "PotentialPublish.jaxis";
            Parameters parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters);

            parameters.Add("PotentialId", potentialId);
            string sParam = parameters.GetParameters();

            var talker = new TalkerAsync();

            var r = await talker.Post(url, sParam, String.Empty, String.Empty, "application/x-www-form-urlencoded");

            if (r.Status != HttpStatusCode.Accepted)
            {
                MessageException = ManagerMessageException.UnPackMessageException(r);
            }

            return r.Status;
        }


        public static async Task<long> PotentialAdd(int expertId, int clinicServiceId, string description, string shareGuids = null, string guuid = null, long scheduleId = 0)
        {
            MessageException = null;
            string url = ApiHelper.Url + "PotentialAdd.jaxis";
            Parameters parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters);

            parameters.Add("ExpertId", expertId);

            parameters.Add("ClinicServiceId", clinicServiceId);

            // An empty or null description is replaced by a single space, so the Description
            // parameter is always sent for a new potential.
            if (string.IsNullOrEmpty(description))
            {
                description = " ";
            }
            parameters.Add("Description", description);

            // Optional values are sent only when present: shareGuids and guuid when non-empty, and
            // scheduleId when not 0. This means 0 cannot be passed as a schedule.
            if (!String.IsNullOrEmpty(shareGuids))
            {
                parameters.Add("ShareGuids", shareGuids);
            }

            if (!String.IsNullOrEmpty(guuid))
            {
                parameters.Add("Guuid", guuid);
            }

            if (scheduleId != 0)
            {
                parameters.Add("ScheduleId", scheduleId);
            }

            string sParam = parameters.GetParameters();

            var talker = new TalkerAsync();

            var r = await talker.Post(url, sParam, String.Empty, String.Empty, "application/x-www-form-urlencoded");

            if (r.Status == HttpStatusCode.Accepted)
            {
                Table<ModelPotentialId> t = new Table<ModelPotentialId>();
                t.UnPackData(r.Message);
                var list = t.GetRecordList();
                // The identifier comes from the first unpacked record. With an Accepted status but
                // no ModelPotentialId record, the method falls through and returns 0 while
                // MessageException stays null.
                if (list.Count > 0 && list[0] is ModelPotentialId)
                {
                    var ret = (ModelPotentialId)list[0];
                    return ret.PotentialId;
            }
            }

            if (r.Status != HttpStatusCode.Accepted)
            {
                MessageException = ManagerMessageException.UnPackMessageException(r);
            }

            // 0 is the failure value for both cases: a non-Accepted status, where MessageException
            // is set, and an Accepted reply with no record.
            return 0;
        }


        public static async Task<HttpStatusCode> PotentialEdit(long potentialId, string description = null, string shareGuids = null)
        {
            MessageException = null;
            string url = ApiHelper.Url + "PotentialEdit.jaxis";
            Parameters parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters);

            parameters.Add("PotentialId", potentialId);
            // Null or empty description and shareGuids are left out of the request rather than
            // sent as empty values.
            if (!String.IsNullOrEmpty(description))
            {
                parameters.Add("Description", description);
            }

            if (!String.IsNullOrEmpty(shareGuids))
            {
                parameters.Add("ShareGuids", shareGuids);
            }
            string sParam = parameters.GetParameters();

            var talker = new TalkerAsync();

            var r = await talker.Post(url, sParam, String.Empty, String.Empty, "application/x-www-form-urlencoded");

            if (r.Status != HttpStatusCode.Accepted)
            {
                MessageException = ManagerMessageException.UnPackMessageException(r);
            }

            return r.Status;
        }


        public static async Task<HttpStatusCode> PotentialDelete(long potentialId)
        {
            MessageException = null;
            string url = ApiHelper.Url + "PotentialDelete.jaxis";
            Parameters parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters);

            parameters.Add("PotentialId", potentialId);

            string sParam = parameters.GetParameters();

            var talker = new TalkerAsync();

            var r = await talker.Post(url, sParam, String.Empty, String.Empty, "application/x-www-form-urlencoded");

            if (r.Status != HttpStatusCode.Accepted)
            {
                MessageException = ManagerMessageException.UnPackMessageException(r);
            }

            return r.Status;
        }
    }
}
