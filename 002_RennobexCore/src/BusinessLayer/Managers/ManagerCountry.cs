/*
 * Fetches the country list from the server and turns it into filterable entities. LoadData posts
 * the base parameters to the CountryListGet endpoint, adding a tourism service-group code when
 * asked. Only a 202 Accepted status makes it unpack the reply into Data; any other status stores
 * the transport exception instead. GetBusinessEntities must run after a successful load, because
 * it reads Data. As a side effect it replaces the static ListModelCountries, which every instance
 * shares.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;
using NorreRia.Transport;
using Rennobex.Core.BusinessLayer.Contracts;
namespace Rennobex.Core.BusinessLayer.Managers
{
    public class ManagerCountry: ManagerAbstract
    {
        public ManagerCountry()
        {

        }

        #region properties

        public Table<ModelCountry> Data { get; set; }
        public HttpStatusCode Status { get; set; }
        public WebException Exception { get; set; }

        #endregion

        #region methods

        public override List<IBusinessEntityFiltered> GetBusinessEntities()
        {
            // Null, not an empty list, tells callers that no load has succeeded yet.
            if (Data == null)
            {
                return null;
            }

            var businessEntities = new List<IBusinessEntityFiltered>();



            List<Record> records = Data.GetRecordList();
            // The list is rebuilt on each call, so the static list mirrors the most recent table.
            ListModelCountries = new List<ModelCountry>();
            foreach (ModelCountry r in records)
            {
                businessEntities.Add(r);
                ListModelCountries.Add(r);
            }

            return businessEntities;
        }

        public static List<ModelCountry> ListModelCountries { get; private set; }
        public override async Task<HttpStatusCode> LoadData(bool isMedicalTourismSearch = false)
        {
            string requestUrl = ApiHelper.Url + "CountryListGet.jaxis";

            var parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters, true);
            if (isMedicalTourismSearch)
            {
                parameters.Add("ServiceGroupCode", "tourism");
            }

            string requestParameters = parameters.GetParameters();

            TalkerAsync ta = new TalkerAsync();

            TalkerAsyncResult result = await ta.Post(requestUrl, requestParameters);


            Status = result.Status;
            // Only Accepted counts as success, so a 200 OK also takes the else branch. A failed
            // load leaves any earlier Data in place, and a success does not clear an earlier
            // Exception.
            if (Status == HttpStatusCode.Accepted)
            {
                Data = new Table<ModelCountry>();
                Data.UnPackData(result.Message, null);
            }
            else
            {
                Exception = result.Exception;
            }

            return Status;
        }
        #endregion
    }
}
