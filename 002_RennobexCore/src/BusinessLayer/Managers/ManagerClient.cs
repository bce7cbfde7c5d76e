/*
 * Loads and edits the current client's data through the remote service. The instance method
 * LoadData records the outcome in Status, and on success stores the first returned record in
 * Client; on failure it stores the transport exception in Exception. Exception is set only on
 * failure and Client only on success, so each keeps its value from an earlier call, and callers
 * should check Status first. The static EditClient sends changes and returns only the status. It
 * does not update Client, so LoadData must run again to see the edited values.
 */
using System.Net;
using System.Linq;
using System.Threading.Tasks;

using NorreRia.Transport;

using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;

namespace Rennobex.Core.BusinessLayer.Managers
{
    public class ManagerClient
    {
        public ManagerClient()
        {
        }

        /// <summary>
        /// Get ModelClient's instance
        /// </summary>
        public ModelClient Client { get; private set; }

        /// <summary>
        /// Response status on HTTP request
        /// </summary>
        public HttpStatusCode Status { get; private set; }

        public WebException Exception { get; private set; }
        
        /// <summary>
        /// Запрос данных о клиенте
        /// </summary>
        
        public async Task<HttpStatusCode> LoadData()
        {
            string url = ApiHelper.Url + "ClientGet.jaxis";

            Parameters parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters, true);            
            
            TalkerAsync talker = new TalkerAsync();
		    TalkerAsyncResult resultPost = await talker.Post(url, parameters.GetParameters(), string.Empty, string.Empty, "application/x-www-form-urlencoded");
            // Status is stored before the branch, so it always reflects the latest call, whether
            // it succeeded or failed.
            Status = resultPost.Status;

            if (Status == HttpStatusCode.Accepted)
            {
                Table<ModelClient> result = new Table<ModelClient>();
                result.UnPackData(resultPost.Message, null, null);

                // With no records, Client keeps whatever value it had before, which is null if no
                // earlier load succeeded.
                if (result.Records != null && result.Records.Any())
                {

                    // Only the first record is used; if it is not a ModelClient, Client becomes
                    // null.
                    Client = result.Records[0] as ModelClient ;

                }
            }
            else
            {
                Exception = resultPost.Exception;
            }
            return Status;
        }

        /// <summary>
        /// Редактирование данных о клиенте
        /// </summary>
       

        public static async Task<HttpStatusCode> EditClient(
            string firstName,
            string lastName,
            string middleName,
            string snils,
            string guuid = null,
            string imageGuid = null
            )
        {
            string url = ApiHelper.Url + "ClientEdit.jaxis"; 
             
            Parameters parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters, true);

            // The four name and SNILS fields are always added, whatever their values.
            parameters.Add("FirstName", firstName);
            parameters.Add("LastName", lastName);
            parameters.Add("MiddleName", middleName);
            parameters.Add("Snils", snils);
            
            // The optional fields are sent only when they are non-empty, so null and "" both leave
            // the field out of the request.
            if (!string.IsNullOrEmpty(guuid))
            {
                parameters.Add("Guuid", guuid);
            }
            if (!string.IsNullOrEmpty(imageGuid))
            {
                parameters.Add("Image", imageGuid);
            }
            
            TalkerAsync talker = new TalkerAsync();
		    TalkerAsyncResult resultPost = await talker.Post(url, parameters.GetParameters(), string.Empty, string.Empty, "application/x-www-form-urlencoded");

            // The raw status is returned without recording any exception; callers compare it with
            // Accepted as the other methods do.
            return resultPost.Status;
        }
    }
}
