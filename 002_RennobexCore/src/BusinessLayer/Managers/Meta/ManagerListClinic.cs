/*
 * Fetches the list of clinics where the current user works from the admin endpoint with a
 * form-encoded POST, and caches it in a static list. LoadData clears the cached list before
 * sending, and it fills the list again only when the reply status is Accepted and the reply holds
 * records. A failed request or an empty reply therefore leaves the list empty. The HTTP status is
 * returned in every case so callers can tell these outcomes apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rennobex.Core.BusinessLayer.Models.Meta;
using System.Net;
using System.Threading.Tasks;
using NorreRia.Transport;
using NorreRia.HTTP;
using Rennobex.Core.DataAccessLayer;

namespace Rennobex.Core.BusinessLayer.Managers.Meta
{
    public class ManagerListClinic
    {
        static ManagerListClinic()
        {
            ListModelClinicWhereIWork = new List<ModelListClinic>();
        }

        public ManagerListClinic()
        {

        }

        public static List<ModelListClinic> ListModelClinicWhereIWork { get; private set; }


        public static async Task<HttpStatusCode> LoadData()
        {
            // Cleared before the await, so readers see an empty list while the request is in
            // flight.
            ManagerListClinic.ListModelClinicWhereIWork.Clear();
            string url = ApiHelper.UrlAdmin + "ClinicWhereIWorkListGet.jaxis";
            Parameters parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters, true);

            string data = parameters.GetParameters();

            TalkerAsync talker = new TalkerAsync();

            var result = await talker.Post(url, data, string.Empty, string.Empty, "application/x-www-form-urlencoded");

            // Only 202 Accepted counts as success here; any other status, 200 OK included, leaves
            // the list cleared.
            if (result.Status == HttpStatusCode.Accepted)
            {
                Table<ModelListClinic> availableTimeList = new Table<ModelListClinic>();

                availableTimeList.UnPackData(result.Message);

                // With no records the list keeps its cleared state rather than being replaced.
                if (availableTimeList.Records.Any())
                {
                    ManagerListClinic.ListModelClinicWhereIWork = ApiHelper.ToListByType<ModelListClinic>(availableTimeList.Records);
                }
            }
            return result.Status;
        }
    }
}
