/*
 * Fetches the clinic list and exposes it as filterable entities. LoadData posts the list request,
 * adding a tourism service-group filter when asked. It stores Status, and on HTTP 202 replaces
 * Data with the unpacked table; otherwise it stores Exception and keeps the old Data.
 * GetBusinessEntities must follow a successful load. It copies each record of Data into a new
 * entity list and also refills the static ListModelClinics.
 */
using System.Net;
using System.Threading.Tasks;
using System.Collections.Generic;

using NorreRia.Transport;
using Rennobex.Core.BusinessLayer.Contracts;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;

namespace Rennobex.Core.BusinessLayer.Managers
{
    public class ManagerClinic : ManagerAbstract
    {
        public ManagerClinic()
        {
        }
        /// <summary>
        /// Get table
        /// </summary>
        public Table<ModelClinics> Data { get; set; }

        /// <summary>
        /// Response status on HTTP request
        /// </summary>
        public HttpStatusCode Status { get; set; }

        public WebException Exception { get; set; }

        public override  List<IBusinessEntityFiltered> GetBusinessEntities()
        {
            // Returns null, not an empty list, until some LoadData call has succeeded.
            if (Data == null)
                return null;

            List<IBusinessEntityFiltered> lst = new List<IBusinessEntityFiltered>();

            List<Record> lstRecord = Data.GetRecordList();

            // The list is static and shared by every instance, so each call replaces what another
            // instance stored, and the last caller's clinics win.
            ListModelClinics = new List<ModelClinics>();
            foreach (ModelClinics item in lstRecord)
            {
                lst.Add(item);
                ListModelClinics.Add(item);
            }

            return lst;
        }

        public static List<ModelClinics> ListModelClinics { get; set; }

        /// <summary>
        /// Запрос списка клиник
        /// </summary>
        public override async Task<HttpStatusCode> LoadData(bool isMedicalTourismSearch = false)
		{
			string url = ApiHelper.Url + "ClinicListGet.jaxis";

            Parameters parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters, true);

            // When the flag is false, no group code is sent at all.
            if (isMedicalTourismSearch)
            {
                parameters.Add("ServiceGroupCode", "tourism");
            }
            
		    TalkerAsync talker = new TalkerAsync();
		    TalkerAsyncResult resultPost = await talker.Post(url, parameters.GetParameters(),string.Empty,string.Empty, "application/x-www-form-urlencoded");
            Status = resultPost.Status;

            if (Status == HttpStatusCode.Accepted)
            {
                // A fresh table replaces the previous Data only on success.
                Data = new Table<ModelClinics>();
                Data.UnPackData(resultPost.Message, null, null);
            }
            else
            {
                Exception = resultPost.Exception;
            }
            return Status;
        }
    }
}
