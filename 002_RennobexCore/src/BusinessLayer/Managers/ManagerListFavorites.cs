/*
 * Fetches two favorites lists from the API, one of experts and one of clinics, each through its
 * own async loader. Both loaders follow the same sequence: clear the list, post form-encoded
 * parameters to an endpoint under ApiHelper.Url, convert the returned table into a typed list only
 * on HTTP 202 Accepted, and return the status. The two lists are the only shared state. Each load
 * replaces its list rather than appending, so a caller reads a list after awaiting its loader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Net;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using NorreRia.Transport;
using NorreRia.HTTP;

namespace Rennobex.Core.BusinessLayer.Managers
{
    public class ManagerListFavorites
    {
        public ManagerListFavorites()
        {
            // Both lists start empty, so readers never see null before a load runs.
            ListModelFavorites = new List<ModelExpert>();
            ListModelFavoritesClinics = new List<ModelClinicFavorite>();
        }

        public List<ModelExpert> ListModelFavorites { get; private set; }

        public List<ModelClinicFavorite> ListModelFavoritesClinics { get; private set; }


        /// <summary>
        /// Resets ListModelFavorites before the request, so a failed call or any status other than
        /// Accepted, including 200 OK, leaves the list empty; the caller checks the returned status
        /// to tell these apart.
        /// </summary>
        public async Task<HttpStatusCode> LoadFavorites()
        {
            ListModelFavorites = new List<ModelExpert>();

            string url = ApiHelper.Url + "FavoritesListGet.jaxis";

            NorreRia.Transport.Parameters requestParameters = new NorreRia.Transport.Parameters("&");
            ApiHelper.AddBaseParameters(requestParameters);
            // Only the first page is requested, Limit 100 from Offset 0, and no later pages are
            // fetched.
            requestParameters.Add("Limit", 100);
            requestParameters.Add("Offset", 0);

            string allParameters = requestParameters.GetParameters();

            TalkerAsync talkerAsync = new TalkerAsync();
            TalkerAsyncResult requestResult = await talkerAsync.Post(url, allParameters, string.Empty, string.Empty, "application/x-www-form-urlencoded");

            if (requestResult.Status == HttpStatusCode.Accepted)
            {
                Table<Models.ModelExpert> tableNotes = new Table<ModelExpert>();
                tableNotes.UnPackData(requestResult.Message);

                // An empty table leaves the empty list set by the reset above.
                if (tableNotes.Records.Any())
                {
                    ListModelFavorites = ApiHelper.ToListByType<ModelExpert>(tableNotes.Records);
                }
            }

            return requestResult.Status;
        }

        /// <summary>
        /// Same flow as LoadFavorites, against the clinics endpoint and parsed into
        /// ModelClinicFavorite rows into ListModelFavoritesClinics.
        /// </summary>
        public async Task<HttpStatusCode> LoadFavoritesClinics()
        {
            ListModelFavoritesClinics = new List<ModelClinicFavorite>();

            string url = ApiHelper.Url + "FavoriteClinicsListGet.jaxis";

            NorreRia.Transport.Parameters requestParameters = new NorreRia.Transport.Parameters("&");
            ApiHelper.AddBaseParameters(requestParameters);
            requestParameters.Add("Limit", 100);
            requestParameters.Add("Offset", 0);

            string allParameters = requestParameters.GetParameters();

            TalkerAsync talkerAsync = new TalkerAsync();
            TalkerAsyncResult requestResult = await talkerAsync.Post(url, allParameters, string.Empty, string.Empty, "application/x-www-form-urlencoded");

            if (requestResult.Status == HttpStatusCode.Accepted)
            {
                Table<Models.ModelClinicFavorite> tableNotes = new Table<Models.ModelClinicFavorite>();
                tableNotes.UnPackData(requestResult.Message);

                if (tableNotes.Records.Any())
                {
                    ListModelFavoritesClinics = ApiHelper.ToListByType<ModelClinicFavorite>(tableNotes.Records);
                }
            }

            return requestResult.Status;
        }

        
    }
}
