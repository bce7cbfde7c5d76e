/*
 * Asks the server whether a captcha is required and downloads a captcha image, using two POST
 * calls with the standard API parameters. Both methods count only HttpStatusCode.Accepted as
 * success. Each call records its status in LastStatus, and a failed call also stores its exception
 * in LastException. On failure they return an empty string or null instead of throwing.
 */
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;
using NorreRia.Transport;
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Rennobex.Core.BusinessLayer.Managers
{
    /// <summary>
    /// LastStatus is overwritten by every call. LastException is set only on failure, so after a
    /// later success it can still hold an older error.
    /// </summary>
    public class ManagerCaptcha
    {
        /// <summary>
        /// Последняя возникшая ошибка
        /// </summary>
        public WebException LastException { get; private set; }

        /// <summary>
        /// Статус ответа на последнее обращение к серверу
        /// </summary>
        public HttpStatusCode LastStatus { get; private set; }

        /// <summary>
        /// Запрос требуется ли каптча
        /// </summary>
        /// <returns>Кешпуть картинки</returns>
        public async Task<string> CaptchaNeed()
        {
            const string methodName = "CaptchaNeed.jaxis";
            var url = ApiHelper.Url + methodName;

            var param = new Parameters("&");
            ApiHelper.AddBaseParameters(param);
            var parameters = param.GetParameters();

            var talker = new TalkerAsync();
            var stateResult = await talker.Post(url, parameters, string.Empty, string.Empty);
            LastStatus = stateResult.Status;
            // Any status other than Accepted, including 200 OK, takes the failure branch.
            if (LastStatus == HttpStatusCode.Accepted)
            {
                var captchaUrl = new Table<ModelCaptchaUrl>();
                captchaUrl.UnPackData(stateResult.Message);

                // If the status is Accepted but no record comes back, nothing is returned here and
                // LastException is left unchanged.
                if (captchaUrl.Records != null && captchaUrl.Records.Any())
                    return (captchaUrl.Records[0] as ModelCaptchaUrl).CaptchaUrl;
            }
            else
                LastException = stateResult.Exception;

            // An empty string covers both a failed call and an empty answer, so callers must check
            // LastStatus to tell them apart.
            return string.Empty;
        }

        /// <summary>
        /// Загрузка картинки с Капчей
        /// </summary>
        /// <param name="captchaNeedId">ID картинки</param>
        /// <returns></returns>
        public async Task<byte[]> CaptchaGet(string captchaNeedId)
        {
            const string methodName = "CaptchaGet.jaxis";
            var url = ApiHelper.Url + methodName;

            var param = new Parameters("&");
            ApiHelper.AddBaseParameters(param);
            // The id is sent under the name "Image", added after the base parameters.
            param.Add("Image", captchaNeedId);
            var parameters = param.GetParameters();

            var talker = new TalkerAsync();
            var stateResult = await talker.Post(url, parameters, string.Empty, string.Empty);
            LastStatus = stateResult.Status;
            if (LastStatus == HttpStatusCode.Accepted)
                return stateResult.ResponseBytes;

            // Failure yields null rather than an empty array.
            LastException = stateResult.Exception;
            return null;
        }
    }
}
