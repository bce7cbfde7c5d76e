/*
 * Loads the country list from the server's country-list endpoint into one static list, optionally
 * limited to the medical-tourism service group. Each call clears the list and posts the base
 * parameters plus the optional group code. It replaces the list with the unpacked records only
 * when the status is Accepted and records came back, and it returns the status for the caller to
 * check.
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
    public class ManagerListCountry
    {
        #region ctor

        /// <summary>
        /// The static constructor makes sure ListModelCountry is an empty list, not null, before
        /// the first load.
        /// </summary>
        static ManagerListCountry()
        {
            ListModelCountry = new List<ModelCountry>();
        }

        #endregion

        public static List<ModelCountry> ListModelCountry { get; private set; }
        
        /// <summary>
        /// Собрать данные о списке стран
        /// </summary>
        public static async Task<HttpStatusCode> LoadData(bool isMedicalTourismSearch = false)
        {
            // The same list serves both tourism and general searches, so every call discards the
            // previous result whatever flag that call used.
            ListModelCountry.Clear();

            var url = ApiHelper.Url + "CountryListGet.jaxis";
            var parameters = new Parameters();
            ApiHelper.AddBaseParameters(parameters);

            if (isMedicalTourismSearch)
            {
                parameters.Add("ServiceGroupCode", "tourism");
            }
            
            var ps = parameters.GetParameters();
            var talker = new TalkerAsync();
            var result = await talker.Post(url, ps);
            // Any status other than Accepted, or an empty record set, leaves the list empty after
            // the Clear above.
            if (result.Status == HttpStatusCode.Accepted)
            {
                var response_resultTable = new Table<ModelCountry>();
                response_resultTable.UnPackData(result.Message);
                if (response_resultTable.Records.Any())
                {
                    ListModelCountry = ApiHelper.ToListByType<ModelCountry>(response_resultTable.Records);
                }
            }
            return result.Status;
        }
    }
}
