/*
 * Fetches one page of reviews for an expert from the ExpertExtResponseListGet.jaxis endpoint and
 * keeps them in ListModelReview. LoadReviews builds form-encoded parameters and posts them. It
 * unpacks the response table into ModelDoctorReviewExt records only when the status is Accepted.
 */
namespace Rennobex.Core.BusinessLayer.Managers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Threading.Tasks;

    using Rennobex.Core;
    using Rennobex.Core.BusinessLayer.Models;
    using Rennobex.Core.DataAccessLayer;

    using NorreRia.HTTP;
    using NorreRia.Transport;


    public class ManagerListDoctorReviews
    {
        public ManagerListDoctorReviews()
        {
            ListModelReview = new List<ModelDoctorReviewExt>();
        }

        public List<ModelDoctorReviewExt> ListModelReview { get; private set; }

        public async Task<HttpStatusCode> LoadReviews(int ExpertId, int limit = 20, int offset = 0)
        {
            // The list is cleared first. So on any status other than Accepted, or on an empty
            // table, callers see an empty list rather than the previous page.
            ListModelReview.Clear();
            string url = ApiHelper.Url + "ExpertExtResponseListGet.jaxis";
            Parameters parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters);
            parameters.Add("Limit", limit);
            parameters.Add("Offset", offset);
            parameters.Add("ExpertId", ExpertId);

            string sParam = parameters.GetParameters();

            TalkerAsync talker = new TalkerAsync();
            TalkerAsyncResult r = await talker.Post(url, sParam, String.Empty, String.Empty, "application/x-www-form-urlencoded");
            if (r.Status == HttpStatusCode.Accepted)
            {
                Table<ModelDoctorReviewExt> t = new Table<ModelDoctorReviewExt>();
                t.UnPackData(r.Message);
                if (t.Records.Any())
                {
                    // The property is reassigned here, so a reference to the list taken before the
                    // call keeps the cleared one.
                    ListModelReview = t.Records.ToListByType<ModelDoctorReviewExt>();
                }
            }

            return r.Status;
        }
    }
}
