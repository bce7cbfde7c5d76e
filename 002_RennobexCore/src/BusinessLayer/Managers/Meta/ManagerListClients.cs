/*
 * Fetches one page of clients from the ClientListGet endpoint and keeps it in ListModelClients.
 * LoadClients posts the base parameters plus the offset and limit, then unpacks the reply into
 * records and converts them into the list. Callers should check the returned status before reading
 * the list.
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
    public class ManagerListClients {

        public ManagerListClients() {
            ListModelClients = new List<ModelClientList>();
        }

        public List<ModelClientList> ListModelClients { get; private set; }

        public async Task<HttpStatusCode> LoadClients(int offset, int limit) {
            string url = ApiHelper.Url + "ClientListGet.jaxis";
            Parameters _params = new Parameters();
            ApiHelper.AddBaseParameters(_params);
            _params.Add("Offset", offset);
            _params.Add("Limit", limit);
            string dataText = _params.GetParameters();
            TalkerAsync client = new TalkerAsync();
            Task<TalkerAsyncResult> talkerTask = client.Post(url, dataText);
            var resultTalk = await talkerTask;
            // Only Accepted counts as success. Any other status leaves the previous page in
            // ListModelClients untouched.
            if (resultTalk.Status == HttpStatusCode.Accepted) {
                Table<ModelClientList> resultTable = new Table<ModelClientList>();
                resultTable.UnPackData(resultTalk.Message);
                if (resultTable.Records.Any()) {
                    ListModelClients = ApiHelper.ToListByType<ModelClientList>(resultTable.Records);
                } else {
                    // An empty reply sets a fresh empty list, so a page past the end shows no
                    // stale clients.
                    ListModelClients = new List<ModelClientList>();
                }
            }
            return resultTalk.Status;
        }
    }
}
