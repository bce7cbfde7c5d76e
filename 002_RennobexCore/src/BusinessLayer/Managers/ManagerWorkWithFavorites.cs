/*
 * Sends requests to add or remove an expert or a clinic from favorites on the remote API and
 * returns the HTTP status of each request. Each Task-returning method clears the shared
 * MessageException, builds the POST body from the base parameters plus one id, and posts it to an
 * endpoint under ApiHelper.Url. Any status other than Accepted makes the method parse the response
 * message into MessageException. The async void wrappers start the same requests but give the
 * caller nothing to await and no status. MessageException is a single static property, so
 * overlapping calls overwrite each other's value; read it right after awaiting the call.
 */
using System.Net;
using System.Threading.Tasks;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;
using NorreRia.Transport;
using Rennobex.Core.BusinessLayer.Models;

namespace Rennobex.Core.BusinessLayer.Managers
{
    public static class ManagerWorkWithFavorites
    {
        /// <summary>
        /// Holds the first error record from the last non-Accepted response; it is null while a
        /// call runs, after success, and when the response held no records.
        /// </summary>
        public static ModelMessageExceptionObj MessageException { get; private set; }

        /// <summary>
        /// Добавить в избранное
        /// </summary>
        /// <param name="expertId">Id эксперта</param>
        /// <returns>Результат</returns>
        public static async Task<HttpStatusCode> AddToFavorites(int expertId)
        {
            // Cleared first so a later success does not leave the previous call's error visible to
            // callers.
            MessageException = null;

			var url = ApiHelper.Url + "AddToFavorites.jaxis";
			var pars = new Parameters("&");
            // The shared base fields go into the body before the call-specific ExpertId.
            ApiHelper.AddBaseParameters(pars);
			pars.Add("ExpertId", expertId);

            var response = await new TalkerAsync().Post(url, pars.GetParameters());
            // Only Accepted counts as success, so 200 OK or 404 both lead to unpacking the body as
            // an error; both branches return the same status and differ only in setting
            // MessageException.
            if (response.Status != HttpStatusCode.Accepted)
            {
                UnPackMessageException(response);
                return response.Status;
            }
            return response.Status;
        }

        /// <summary>
        /// Удалить из избранного
        /// </summary>
        /// <param name="expertId">Id эксперта</param>
        /// <returns>Результат</returns>
        public static async Task<HttpStatusCode> RemoveFromFavorites(int expertId)
        {
            MessageException = null;

            var url = ApiHelper.Url + "RemoveFromFavorites.jaxis";
            var pars = new Parameters("&");
            ApiHelper.AddBaseParameters(pars);
            pars.Add("ExpertId", expertId);

            var response = await new TalkerAsync().Post(url, pars.GetParameters());
            if (response.Status != HttpStatusCode.Accepted)
            {
                UnPackMessageException(response);
                return response.Status;
            }
            return response.Status;
        }

        /// <summary>
        /// Unpacks the response message as a table of error records and keeps the first one; an
        /// empty table leaves MessageException null.
        /// </summary>
        private static void UnPackMessageException(TalkerAsyncResult transport)
        {
            var rec = new Table<ModelMessageExceptionObj>();
            rec.UnPackData(transport.Message);
            MessageException = rec.Records.Count > 0 ? rec.Records[0] as ModelMessageExceptionObj : null;
        }

        /// <summary>
        /// Fire-and-forget: the status is discarded, but MessageException is still set once the
        /// request completes.
        /// </summary>
        public static async void AddToFavoritesDoctor(int expertId)
        {
            await AddToFavorites(expertId);
      }
        public static async void RemoveFromFavoritesDoctor(int expertId)
        {
            await RemoveFromFavorites(expertId);
        }

        /// <summary>
        /// Добавить филиал в избранное
        /// </summary>
        /// <param name="clinicId">Id филиал</param>
        /// <returns>Результат</returns>
        public static async Task<HttpStatusCode> AddClinicToFavorites(int clinicId)
        {
            MessageException = null;

            // Same flow as the expert methods, but it posts ClinicId to the clinic endpoint.
            var url = ApiHelper.Url + "AddClinicToFavorites.jaxis";
            var pars = new Parameters("&");
            ApiHelper.AddBaseParameters(pars);
            pars.Add("ClinicId", clinicId);

            var response = await new TalkerAsync().Post(url, pars.GetParameters());
            if (response.Status != HttpStatusCode.Accepted)
            {
                UnPackMessageException(response);
                return response.Status;
            }
            return response.Status;
        }

        /// <summary>
        /// Удалить филиал из избранного
        /// </summary>
        /// <param name="clinicId">Id филиала</param>
        /// <returns>Результат</returns>
        public static async Task<HttpStatusCode> RemoveClinicFromFavorites(int clinicId)
        {
            MessageException = null;

            var url = ApiHelper.Url + "RemoveClinicFromFavorites.jaxis";
            var pars = new Parameters("&");
            ApiHelper.AddBaseParameters(pars);
            pars.Add("ClinicId", clinicId);

            var response = await new TalkerAsync().Post(url, pars.GetParameters());
            if (response.Status != HttpStatusCode.Accepted)
            {
                UnPackMessageException(response);
                return response.Status;
            }
            return response.Status;
        }

        /// <summary>
        /// Clinic counterparts of the doctor wrappers; they also discard the status and rely on
        /// MessageException for errors.
        /// </summary>
        public static async void AddToFavoritesClinic(int clinicId)
        {
            await AddClinicToFavorites(clinicId);
        }
        public static async void RemoveFromFavoritesClinic(int clinicId)
        {
            await RemoveClinicFromFavorites(clinicId);
        }
    }
}
