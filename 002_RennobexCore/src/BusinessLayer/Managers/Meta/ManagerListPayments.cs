/*
 * Loads expert payments for a date range from the ExpertPaymentListGet endpoint into
 * ListModelPayments. LoadPayments empties the list and posts the base parameters with both dates.
 * On an Accepted reply it converts the unpacked records into the list, and the returned status
 * tells the caller whether the list holds a real result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Models.Meta;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;
using NorreRia.Transport;
using System.Net;

namespace Rennobex.Core.BusinessLayer.Managers.Meta {
    public class ManagerListPayments {

        public ManagerListPayments() {
            ListModelPayments = new List<ModelPaymentList>();
        }

        public List<ModelPaymentList> ListModelPayments { get; private set; }

        public async Task<HttpStatusCode> LoadPayments(string dateFrom, string dateTo) {
            // Resetting first means that a failed request and an empty reply both leave an empty
            // list, not the previous range's payments.
            ListModelPayments = new List<ModelPaymentList>();
            string url = ApiHelper.Url + "ExpertPaymentListGet.jaxis";

            Parameters _params = new Parameters();
            ApiHelper.AddBaseParameters(_params);
            // Dates are sent exactly as the caller formatted them, with no parsing or checking
            // here.
            _params.Add("DateFrom", dateFrom);
            _params.Add("DateTo", dateTo);
            string dataText = _params.GetParameters();
            TalkerAsync client = new TalkerAsync();
            Task<TalkerAsyncResult> talkerTask = client.Post(url, dataText);
            var resultTalk = await talkerTask;
            if (resultTalk.Status == HttpStatusCode.Accepted) {
                Table<ModelPaymentList> resultTable = new Table<ModelPaymentList>();
                resultTable.UnPackData(resultTalk.Message);
                if (resultTable.Records.Any()) {
                    ListModelPayments = ApiHelper.ToListByType<ModelPaymentList>(resultTable.Records);
                }
            }
            return resultTalk.Status;
        }
    }
}
