/*
 * Fetches clinic lists from the server's clinic-list endpoint and caches them in three static
 * lists, which callers read after awaiting a load. LoadData fills either the general list or the
 * medical-tourism list, chosen by its flag, and can narrow the request to one location.
 * LoadClinicsAll fills the unfiltered list using only the base parameters. Both methods clear
 * their target list and post form parameters through TalkerAsync. They unpack the reply into a
 * Table of ModelClinics and replace the list only when the status is Accepted and at least one
 * record came back, then return the HTTP status.
 */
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
    public class ManagerListClinics
    {

        /// <summary>
        /// Creating all three lists up front means readers see empty lists rather than null before
        /// any load has finished.
        /// </summary>
        static ManagerListClinics()
        {
            ListModelClinics = new List<ModelClinics>();
            ListModelClinicsMedicalTourism = new List<ModelClinics>();
            ListModelClinicsAll = new List<ModelClinics>();
        }

        public static List<ModelClinics> ListModelClinics { get; private set; }

        public static List<ModelClinics> ListModelClinicsMedicalTourism { get; private set; }

        public static List<ModelClinics> ListModelClinicsAll { get; private set; }

        /// <summary>
        /// Собрать данные о списке клиник
        /// </summary>
        public static async Task<HttpStatusCode> LoadData(bool isMedicalTourismSearch = false, int locationId = 0)
        {
            (isMedicalTourismSearch ? ListModelClinicsMedicalTourism : ListModelClinics).Clear();

            // LoadClinicsAll posts to the same endpoint; only the parameters sent differ.
            var url = ApiHelper.Url + "ClinicListGet.jaxis";
            var parameters = new Parameters();
            ApiHelper.AddBaseParameters(parameters);

            // The tourism group code is the only thing that separates a medical-tourism request
            // from a general one, and the flag also picks which static list is cleared and
            // refilled.
            if (isMedicalTourismSearch)
            {
                parameters.Add("ServiceGroupCode", "tourism");
            }

            // Zero means no location filter. For example, LoadData(false, 0) posts just the base
            // parameters, while LoadData(false, 12) adds LocationId 12.
            if (locationId != 0)
            {
                parameters.Add("LocationId", locationId);
            }

            var ps = parameters.GetParameters();
            var talker = new TalkerAsync();
            var result = await talker.Post(url, ps);
            // Only Accepted counts as success. Any other status, including 200 OK, leaves the
            // target list empty from the earlier Clear, and that status is returned unchanged.
            if (result.Status == HttpStatusCode.Accepted)
            {
                var response_resultTable = new Table<ModelClinics>();
                response_resultTable.UnPackData(result.Message);
                // An empty record set keeps the already cleared list instead of assigning a new
                // empty one.
                if (response_resultTable.Records.Any())
                {
                    if (!isMedicalTourismSearch)
                    {
                        ListModelClinics = ApiHelper.ToListByType<ModelClinics>(response_resultTable.Records);
                    }
                    else
                    {
                        ListModelClinicsMedicalTourism = ApiHelper.ToListByType<ModelClinics>(response_resultTable.Records);
                    }
                }
            }
            // The status is returned whatever the outcome, so the caller must check it to tell a
            // failed load from a genuinely empty list.
            return result.Status;
        }



        /// <summary>
        /// Собрать данные обо всех клиниках
        /// </summary>
        public static async Task<HttpStatusCode> LoadClinicsAll()
        {
            // Clearing before the request means a failed or empty response leaves no clinics from
            // an earlier load behind.
            ListModelClinicsAll.Clear();

            var url = ApiHelper.Url + "ClinicListGet.jaxis";
            var parameters = new Parameters();
            ApiHelper.AddBaseParameters(parameters);

            var ps = parameters.GetParameters();
            var talker = new TalkerAsync();
            var result = await talker.Post(url, ps);
            if (result.Status == HttpStatusCode.Accepted)
            {
                var response_resultTable = new Table<ModelClinics>();
                response_resultTable.UnPackData(result.Message);
                if (response_resultTable.Records.Any())
                {
                    ListModelClinicsAll = ApiHelper.ToListByType<ModelClinics>(response_resultTable.Records);
                }
            }
            return result.Status;
        }
    }
}
