/*
 * Fetches one clinic's details by posting a form-encoded request to the ClinicGet endpoint and
 * unpacking the reply into a table. It then turns the first record into labelled detail items for
 * display. LoadData must run first: it sets Status, Data and ClinicDetails, then calls
 * FillDetails. Each loaded clinic is also added to a list shared by all instances, which the
 * static GetClinic searches.
 */
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Core.LocalizationConst;
using NorreRia.HTTP;
using NorreRia.Transport;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Rennobex.Core.BusinessLayer.Managers
{
    public class ManagerClinicDetails
    {
        public ManagerClinicDetails()
        {
        }

        public Table<ModelClinicDetails> Data { get; private set; }

        public HttpStatusCode Status { get; private set; }
        public WebException Exception { get; private set; }

        public List<ItemDetail> ItemsDetails { get; private set; }

        /// <summary>
        /// Only Accepted counts as success. Any other status, 200 OK included, keeps Data,
        /// ClinicDetails and ItemsDetails from before and stores the transport's exception. The
        /// stored Status is also returned.
        /// </summary>
        public async Task<HttpStatusCode> LoadData(int clinicId)
        {
            var url = ApiHelper.Url + "ClinicGet" + ".jaxis";
            var parameters = new Parameters("&");

            ApiHelper.AddBaseParameters(parameters);
            parameters.Add("ClinicId", clinicId);
            var param = parameters.GetParameters();
            var talker = new TalkerAsync();
            var tAsyncResult = await talker.Post(url, param, string.Empty, string.Empty, "application/x-www-form-urlencoded");
            Status = tAsyncResult.Status;
            if (Status == HttpStatusCode.Accepted)
            {
                Data = new Table<ModelClinicDetails>();
                Data.UnPackData(tAsyncResult.Message);
                // An accepted reply with no records leaves ClinicDetails and ItemsDetails as an
                // earlier load set them.
                if (Data.Records.Any())
                {
                    ClinicDetails = Data.Records[0] as ModelClinicDetails;
                    listClinicDetails.Add(ClinicDetails);
                    FillDetails();
                }
            }
            else
                Exception = tAsyncResult.Exception;
            return Status;
        }

        private static List<ModelClinicDetails> listClinicDetails = new List<ModelClinicDetails>();
        public ModelClinicDetails ClinicDetails { get; private set; }

        /// <summary>
        /// Returns the first cached clinic with a matching ClinicId, or null if none has been
        /// loaded. If one id is loaded several times, the earliest entry wins.
        /// </summary>
        public static ModelClinicDetails GetClinic(int id)
        {
            return listClinicDetails.FirstOrDefault(c => c.ClinicId == id);
        }

        /// <summary>
        /// Items come in a fixed order of description, address, then phones. Each is skipped when
        /// its field is null or empty, so the list holds zero to three items.
        /// </summary>
        private void FillDetails()
        {
            if (ClinicDetails != null)
            {
                ItemsDetails = new List<ItemDetail>();

                if (!string.IsNullOrEmpty(ClinicDetails.ClinicDescription))
                    ItemsDetails.Add(new ItemDetail(LocalizationHelper.Instance.AboutClinic,
                        ClinicDetails.ClinicDescription, null));

                if (!string.IsNullOrEmpty(ClinicDetails.ClinicAddress))
                    ItemsDetails.Add(new ItemDetail(LocalizationHelper.Instance.ClinicAddress,
                        ClinicDetails.ClinicAddress, null));

                if (!string.IsNullOrEmpty(ClinicDetails.ClinicContact))
                    ItemsDetails.Add(new ItemDetail(LocalizationHelper.Instance.Phones,
                        ClinicDetails.ClinicContact, null));
            }
        }
    }
}
