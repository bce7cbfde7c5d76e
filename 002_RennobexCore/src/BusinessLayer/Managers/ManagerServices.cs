/*
 * Loads the service list from the ServiceListGet endpoint and exposes it as filterable entities.
 * LoadData posts the base parameters, adding a tourism service-group code when requested. It
 * unpacks the reply into Data only on 202 Accepted; any other status keeps the transport
 * exception. GetBusinessEntities reads Data after such a load and rebuilds the static
 * ListModelServices, which all instances share.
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
    public class ManagerServices : ManagerAbstract
    {
        public ManagerServices()
        {

        }

        #region properties

        public Table<ModelService> Data { get; set; }
        public HttpStatusCode Status { get; set; }
        public WebException Exception { get; set; }

        #endregion

        #region methods

        public override List<IBusinessEntityFiltered> GetBusinessEntities()
        {
            // Null rather than an empty list signals that no load has succeeded.
            if (Data == null)
            {
                return null;
            }

            var entities = new List<IBusinessEntityFiltered>();

            List<Record> recordList = Data.GetRecordList();
            ListModelServices = new List<ModelService>();
            foreach (ModelService service in recordList)
            {
                entities.Add(service);
                ListModelServices.Add(service);
            }

            return entities;
        }

        public static List<ModelService> ListModelServices { get; private set; }

        public override async Task<HttpStatusCode> LoadData(bool isMedicalTourismSearch = false)
        {
            string url = ApiHelper.Url + "ServiceListGet.jaxis";

            var serviceParameters = new Parameters("&");
            ApiHelper.AddBaseParameters(serviceParameters, true);
            if (isMedicalTourismSearch)
            {
                serviceParameters.Add("ServiceGroupCode", "tourism");
            }

            string body = serviceParameters.GetParameters();

            TalkerAsync talker = new TalkerAsync();

            TalkerAsyncResult answer = await talker.Post(url, body);

            Status = answer.Status;
            // Status is recorded before the check, so callers can inspect it on failure too. A
            // failed call leaves the previous Data untouched, and a later success does not clear
            // Exception.
            if (Status == HttpStatusCode.Accepted)
            {
                Data = new Table<ModelService>();
                Data.UnPackData(answer.Message, null);
            }
            else
            {
                Exception = answer.Exception;
            }

            return Status;
        }
        #endregion
    }
}
