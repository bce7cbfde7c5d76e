/*
 * Loads, adds and deletes clinic reviews through POST calls to the API, each built from the base
 * parameters plus request fields and sent through a new TalkerAsync. LoadData pages through
 * reviews twenty at a time, appends each page to CurrentResult and then rebuilds
 * CurrentResultReviewExt from the whole list. Each call stores its HTTP status in Status and, on
 * anything but 202 Accepted, the transport exception in Exception.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Contracts;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Managers
{
    public class ManagerClinicReview : ManagerReview
    {
        /// <summary>
        /// Set once in the constructor; every add and list request sends it as ClinicId.
        /// </summary>
        private int _clinicId; 

        public ManagerClinicReview(int clinicId)
        {
            _clinicId = clinicId;
        }

        public Table<ModelClinicReview> Data { get; private set; }
        public HttpStatusCode Status { get; private set; }
        public WebException Exception { get; private set; }

        public override async Task<HttpStatusCode> LoadData()
        {
            // The offset is the number of reviews already held, so repeated calls walk forward:
            // after two full pages CurrentResult has 40 items and the next request starts at
            // offset 40.
            int offset = (CurrentResult == null) ? 0 : CurrentResult.Count;
            string requestUrl = ApiHelper.Url + "ClinicResponseListGet.jaxis";
            Parameters requestParams = new Parameters();
            ApiHelper.AddBaseParameters(requestParams);
            requestParams.Add("ClinicId", _clinicId);
            requestParams.Add("Limit", 20);
            requestParams.Add("Offset", offset);
            string requestMessage = requestParams.GetParameters();
            var talker = new TalkerAsync();
            var result = await talker.Post(requestUrl, requestMessage);
            Status = result.Status;                
            // Only 202 Accepted counts as success; any other status leaves Data and both lists as
            // they were.
            if (Status == HttpStatusCode.Accepted)
            {
                // Replaced on each success, so Data holds only the latest page, which
                // ListModelReview reads.
                Data = new Table<ModelClinicReview>();
                Data.UnPackData(result.Message);
                if (CurrentResult == null)
                {
                    CurrentResult = ListModelReview;
                }
                else
                {
                    CurrentResult.AddRange(ListModelReview);
                }
                // Rebuilt from all loaded reviews, not just the new page; the cast holds for items
                // supplied by ListModelReview, and the rating is stored as its string form.
                CurrentResultReviewExt = CurrentResult.Select(r => (IReviewItemExt)new ModelDoctorReviewExt { MessageTime = ((ModelClinicReview)r).ClinicResponseTime, Author = r.ReviewerName, Body = r.Text, RateSource = r.Rating.ToString() }).ToList();
            }
            else
            {
                // Written only on failure, so a later success leaves the last failure in place.
                Exception = result.Exception;
            }

            return Status;
        }

        /// <summary>
        /// Returns null before the first successful load; the typed foreach casts each Record, so a
        /// record that is not a ModelClinicReview throws InvalidCastException.
        /// </summary>
        private List<IReviewItem> ListModelReview
        {
            get
            {
                if (Data == null)
                {
                    return null;
                }
                List<IReviewItem> reviewList = new List<IReviewItem>();
                List<Record> listResult = Data.GetRecordList();
                foreach (ModelClinicReview item in listResult)
                {
                    reviewList.Add(item);
                }
                return reviewList;
            }
        }

        /// <summary>
        /// Leaves Data and the loaded lists untouched, so the new review appears only after the
        /// lists are loaded again.
        /// </summary>
        public override async Task<HttpStatusCode> AddReview(int rating, string text)
        {
            string requestUrl = ApiHelper.Url + "ClinicResponseAdd.jaxis";
            Parameters requestParams = new Parameters();
            ApiHelper.AddBaseParameters(requestParams);
            requestParams.Add("ClinicId", _clinicId);
            requestParams.Add("ClinicResponseRating", rating);
            requestParams.Add("ClinicResponseText", text);
            string requestMessage = requestParams.GetParameters();
            var talker = new TalkerAsync();
            var result = await talker.Post(requestUrl, requestMessage);
            Status = result.Status; 
            if (Status != HttpStatusCode.Accepted)
            {
                Exception = result.Exception;
            }
            return Status;
        }

        /// <summary>
        /// Only the response id identifies the review; the clinic id is not sent, and loaded lists
        /// are not updated.
        /// </summary>
        public override async Task<HttpStatusCode> DeleteReview(long responseId)
        {
            string requestUrl = ApiHelper.Url + "ClinicResponseDelete.jaxis";
            Parameters requestParams = new Parameters();
            ApiHelper.AddBaseParameters(requestParams);
            requestParams.Add("ClinicResponseId", responseId);
            string requestMessage = requestParams.GetParameters();
            var talker = new TalkerAsync();
            var result = await talker.Post(requestUrl, requestMessage);
            Status = result.Status;
            if (Status != HttpStatusCode.Accepted)
            {
                Exception = result.Exception;
            }
            return Status;
        }
    }
}
