/*
 * Loads the reviews of one expert from the API. LoadResponses sends the base parameters plus the
 * expert id and a page size, unpacks the reply into ModelDoctorReview records and stores them in
 * ListModelReviews; the HTTP status it returns tells the caller whether the list came from the
 * server.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Managers.Meta {
    public class ManagerListReviews {
        public ManagerListReviews() {
            ListModelReviews = new List<ModelDoctorReview>();
        }

        public List<ModelDoctorReview> ListModelReviews { get; private set; }

        public async Task<HttpStatusCode> LoadResponses(int expertId, int limit) {
            var result = HttpStatusCode.NotImplemented;

            // Cleared first so a failed or empty reply leaves an empty list, not the previous
            // expert's reviews.
            ListModelReviews = new List<ModelDoctorReview>();

            var url = ApiHelper.Url + @"ExpertResponseListGet.jaxis";
            var parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters);
            parameters.Add("ExpertId", expertId);
            parameters.Add("Limit", limit);
            // Offset is fixed at 0, so each call asks for the first page only, sized by limit.
            parameters.Add("Offset", 0);

            string parametersString = parameters.GetParameters();

            var c = new TalkerAsync();
            TalkerAsyncResult r = await c.Post(url, parametersString, string.Empty, string.Empty, "application/x-www-form-urlencoded");
            if (r.Status == HttpStatusCode.Accepted) {
                var requests = new Table<ModelDoctorReview>();
                requests.UnPackData(r.Message);
                if (requests.Records.Any()) {
                    ListModelReviews = ApiHelper.ToListByType<ModelDoctorReview>(requests.Records);
                }
            }
            result = r.Status;

            return result;
        }
    }
}
