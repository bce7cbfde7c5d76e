/*
 * Loads a clinic's services for one expert and keeps them on the instance.
 * LoadServicesFromMyClinic posts the request, unpacks the reply table and stores the records in
 * ListModelServices, which callers read after awaiting the returned status.
 */
using NorreRia.Transport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Models.Meta;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;

namespace Rennobex.Core.BusinessLayer.Managers.Meta
{
    public class ManagerListClinicService
    {
        public ManagerListClinicService()
        {
            this.ListModelServices = new List<ModelListClinicService>();
        }

        public List<ModelListClinicService> ListModelServices { get; private set; }

        public async Task<HttpStatusCode> LoadServicesFromMyClinic(int expertId, string serviceGroupCode = "record")
        {
            var url = ApiHelper.Url + "ClinicServiceListGet.jaxis";
            var parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters);
            parameters.Add("ExpertId", expertId);
            // A null or empty code leaves ServiceGroupCode out of the request entirely, so passing
            // "" differs from using the default "record".
            if (!string.IsNullOrEmpty(serviceGroupCode))
            {
                parameters.Add("ServiceGroupCode", serviceGroupCode);
            }

            var postData = parameters.GetParameters();
            var talkerAsync = new TalkerAsync();
            var postResultTask = talkerAsync.Post(url, postData, string.Empty, string.Empty, "application/x-www-form-urlencoded");
            var taskResult = await postResultTask;

            // On any status other than Accepted the list keeps its previous contents, so results
            // from an earlier call stay visible.
            if (taskResult.Status == HttpStatusCode.Accepted)
            {
                var table = new Table<ModelListClinicService>();
                table.UnPackData(taskResult.Message);
                if (table.Records.Any())
                {
                    this.ListModelServices = ApiHelper.ToListByType<ModelListClinicService>(table.Records);
                }
                else
                {
                    // Clears in place rather than replacing, so existing references to the list
                    // see it empty.
                    this.ListModelServices.Clear();
                }
            }
            return taskResult.Status;
        }
    }
}
