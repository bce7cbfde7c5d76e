/*
 * Keeps two process-wide service lists, one for ordinary records and one for medical tourism,
 * filled from the ServiceListGet endpoint. LoadData picks a list by its flag and clears it. It
 * then posts the base parameters with a matching service group code, and on an Accepted reply with
 * records replaces that list with the converted records. Because the lists are static, every
 * caller shares them and the last load of each kind wins.
 */
using System.Collections.Generic;
using System.Linq;
using Rennobex.Core.BusinessLayer.Models.Meta;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;
using NorreRia.Transport;
using System.Net;
using System.Threading.Tasks;

namespace Rennobex.Core.BusinessLayer.Managers.Meta {
    public class ManagerListService {

        /// <summary>
        /// Both lists start empty, so readers never see null before the first load.
        /// </summary>
        static ManagerListService() {
            ListModelService = new List<ModelListService>();
            ListModelServiceMedicalTourism = new List<ModelListService>();
        }

        public static List<ModelListService> ListModelService { get; private set; }
        public static List<ModelListService> ListModelServiceMedicalTourism { get; private set; }

        public static async Task<HttpStatusCode> LoadData(bool isMedicalTourismSearch = false) {
            (isMedicalTourismSearch ? ListModelServiceMedicalTourism : ListModelService).Clear();
            string url = ApiHelper.Url + "ServiceListGet.jaxis";

            Parameters _params = new Parameters();
            ApiHelper.AddBaseParameters(_params);
            if (isMedicalTourismSearch) {
                _params.Add("ServiceGroupCode", "tourism");
            }
            else {
                _params.Add("ServiceGroupCode", "record");
            }
            string dataText = _params.GetParameters();
            TalkerAsync client = new TalkerAsync();
            Task<TalkerAsyncResult> talkerTask = client.Post(url, dataText);
            var resultTalk = await talkerTask;
            if (resultTalk.Status == HttpStatusCode.Accepted) {
                Table<ModelListService> resultTable = new Table<ModelListService>();
                resultTable.UnPackData(resultTalk.Message);
                if (resultTable.Records.Any()) {
                    if (isMedicalTourismSearch == false) {
                        ListModelService = ApiHelper.ToListByType<ModelListService>(resultTable.Records);
                    }
                    else {
                        ListModelServiceMedicalTourism = ApiHelper.ToListByType<ModelListService>(resultTable.Records);
                    }
                }
            }
            return resultTalk.Status;
        }
    }
}
