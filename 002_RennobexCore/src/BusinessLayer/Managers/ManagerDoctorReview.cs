/*
 * Loads, adds and deletes an expert's reviews through POST calls to the API, built the same way as
 * the clinic requests but with expert fields. LoadData pages twenty at a time and appends each
 * page directly to CurrentResultReviewExt; CurrentResult is never set here. Status and Exception
 * hold the outcome of the most recent call, and Exception is written only on failure.
 */
using System;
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
    [Obsolete("Класс устарел и вскоре будет удален")]
    public class ManagerDoctorReview : ManagerReview
    {
        /// <summary>
        /// Set once in the constructor; LoadData and AddReview send it as ExpertId.
        /// </summary>
        private int _expertId;
        
        public ManagerDoctorReview(int expertId)
        {
            _expertId = expertId;
        }

        public Table<ModelDoctorReviewExt> Data { get; private set; }
        public HttpStatusCode Status { get; private set; }
        public WebException Exception { get; private set; }

        [Obsolete("Метод устарел и скоро будет удален")]
        public override async Task<HttpStatusCode> LoadData()
        {
            // Counts the items already in CurrentResultReviewExt, e.g. 20 after one full page, so
            // the next call requests the second page.
            int offset = (CurrentResultReviewExt == null) ? 0 : CurrentResultReviewExt.Count;
            string requestUrl = ApiHelper.Url + "ExpertExtResponseListGet.jaxis";
            Parameters requestParams = new Parameters();
            ApiHelper.AddBaseParameters(requestParams);
            requestParams.Add("ExpertId", _expertId);
            requestParams.Add("Limit", 20);
            requestParams.Add("Offset", offset);
            string requestMessage = requestParams.GetParameters();
            var talker = new TalkerAsync();
            var result = await talker.Post(requestUrl, requestMessage);
            Status = result.Status;
            // Any status other than 202 Accepted leaves Data and the list unchanged.
            if (Status == HttpStatusCode.Accepted)
            {
                Data = new Table<ModelDoctorReviewExt>();
                Data.UnPackData(result.Message);
                // Applied to this page's records only, before they are read out and appended;
                // items already in the list keep their order.
                Data.Records.Reverse();
                if (CurrentResultReviewExt == null)
                {
                    // The first page becomes the list itself, and later pages extend it in place.
                    CurrentResultReviewExt = ListModelReview;
                }
                else
                {
                    CurrentResultReviewExt.AddRange(ListModelReview);
                }
            }
            else
            {
                Exception = result.Exception;
            }
            return Status;
        }

        /// <summary>
        /// Returns null before any successful load; the typed foreach casts each Record to
        /// ModelDoctorReviewExt and throws InvalidCastException for a record of any other type.
        /// </summary>
        private List<IReviewItemExt> ListModelReview
        {
            get
            {
                if (Data == null)
                {
                    return null;
                }
                List<IReviewItemExt> reviewList = new List<IReviewItemExt>();
                List<Record> listResult = Data.GetRecordList();
                foreach (ModelDoctorReviewExt item in listResult)
                {
                    reviewList.Add(item);
                }
                return reviewList;
            }
        } 

        [Obsolete("Метод устарел и скоро будет удален")]
        public override async Task<HttpStatusCode> AddReview(int rating, string text)
        {
            string requestUrl = ApiHelper.Url + "ExpertResponseAdd.jaxis";
            Parameters requestParams = new Parameters();
            ApiHelper.AddBaseParameters(requestParams);
            requestParams.Add("ExpertId", _expertId);
            requestParams.Add("ExpertResponseRating", rating);
            requestParams.Add("ExpertResponseText", text);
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

        [Obsolete("Метод устарел и скоро будет удален")]
        public override async Task<HttpStatusCode> DeleteReview(long responseId)
        {
            string requestUrl = ApiHelper.Url + "ExpertResponseDelete.jaxis";
            Parameters requestParams = new Parameters();
            ApiHelper.AddBaseParameters(requestParams);
            requestParams.Add("ExpertResponseId", responseId);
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
