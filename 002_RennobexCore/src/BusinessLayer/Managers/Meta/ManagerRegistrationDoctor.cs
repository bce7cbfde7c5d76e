/*
 * Wraps two calls about a user's request to become an expert. WannaBeExpert posts clinic details
 * with the base parameters and returns only the HTTP status. MyRequestGet posts just the base
 * parameters and returns the first record of the reply as a request model, or null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Models.Meta;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;
using NorreRia.Transport;
using System.Net;

namespace Rennobex.Core.BusinessLayer.Managers.Meta {
    public static class ManagerRegistrationDoctor {

        /// <summary>
        /// specialityIdList and serviceIdList are sent as the caller built them, so the caller sets
        /// their separator format.
        /// </summary>
        public static async Task<HttpStatusCode> WannaBeExpert(string clinicName, double longitude, double latitude, string locationId, string clinicAddress, string messageText, string specialityIdList, string serviceIdList) {

            Parameters _params = new Parameters();
            ApiHelper.AddBaseParameters(_params);
            _params.Add("ClinicName", clinicName);
            _params.Add("Longitude", longitude);
            _params.Add("Latitude", latitude);
            _params.Add("LocationId", locationId);
            _params.Add("ClinicAddress", clinicAddress);
            _params.Add("Message", messageText);
            _params.Add("SpecialityIdList", specialityIdList);
            _params.Add("ServiceIdList", serviceIdList);

            string dataText = _params.GetParameters();

            var _talk = new TalkerAsync();
            Task<TalkerAsyncResult> talkerTask = _talk.Post(ApiHelper.Url + "WannaBeExpert.jaxis", dataText);
            var resultTalk = await talkerTask;
            return resultTalk.Status;
        }

        public static async Task<ModelMyRequest?> MyRequestGet() {

            Parameters _params = new Parameters();
            ApiHelper.AddBaseParameters(_params);

            string dataText = _params.GetParameters();

            var _talk = new TalkerAsync();
            Task<TalkerAsyncResult> talkerTask = _talk.Post(ApiHelper.Url + "MyRequestGet.jaxis", dataText);
            var resultTalk = await talkerTask;

            // Null comes back in three cases: a status other than Accepted, a reply with no
            // records, or a first record that is not a ModelMyRequest. Records after the first are
            // ignored.
            if (resultTalk.Status == HttpStatusCode.Accepted) {
                Table<ModelMyRequest> resultTable = new Table<ModelMyRequest>();
                resultTable.UnPackData(resultTalk.Message);
                List<Record> list = resultTable.GetRecordList();
                if (list.Count > 0) {
                    if (list[0] is ModelMyRequest request) {
                        return request;
                    }
                }
            }
            return null;
        }
    }
}
