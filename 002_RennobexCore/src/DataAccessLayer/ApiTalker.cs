/*
 * Sends account requests (login, registration, activation, password recovery and password change)
 * to the server as form-encoded POSTs and returns the HTTP status of each. Each method starts a
 * "&"-joined parameter list with ApiHelper's base parameters, hashes any password with a salted
 * SHA-1 and posts to ApiHelper.Url plus an endpoint name. Only 202 Accepted counts as success.
 * Other statuses go to the inherited SetMessageException, which fills the error properties and
 * calls the optional callback. A successful login stores the returned token in ApiHelper.Token.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NorreRia;
using NorreRia.HTTP;
using NorreRia.Transport;
using Rennobex.Core.BusinessLayer.Models;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Digests;
using System.Net;

namespace Rennobex.Core.DataAccessLayer
{
    public class ApiTalker : ManagerExceptionObj
    {
        /// <summary>
        /// Static, so one value is shared by every instance. Inside this class the name
        /// MessageException means this property, not the inherited string property. Only
        /// ForgotPassword assigns it.
        /// </summary>
        public static ModelMessageExceptionObj MessageException { get; private set; }

        public async Task<HttpStatusCode> Login(string login, string password, Action<string> messageAction = null)
        {
            // Passes empty captcha values, so neither captcha field is added to the request.
            return await Login(login, password, string.Empty, string.Empty, messageAction);
        }

        public async Task<HttpStatusCode> Login(string login, string password, string captchaId, string captchaText, Action<string> messageAction = null)
        {
            var parameters = new Parameters("&");
            // Passes true here and in ChangePassword; the other requests pass false.
            ApiHelper.AddBaseParameters(parameters, true);
            parameters.Add("Login", login);
            parameters.Add("Password", GetPasswordSha1(password));
            if (!String.IsNullOrEmpty(captchaId))
            {
                // The captcha id is sent under the key "CaptchaUrl".
                parameters.Add("CaptchaUrl", captchaId);
            }
            if (!String.IsNullOrEmpty(captchaText))
            {
                parameters.Add("CaptchaText", captchaText);
            }

            var request = parameters.GetParameters();
            var talker = new TalkerAsync();
            var transportResultTask = talker.Post(ApiHelper.Url + "Login.jaxis", request, string.Empty, string.Empty, "application/x-www-form-urlencoded");

            var transport = await transportResultTask;
            // Success means 202 Accepted only; any other status, 200 OK included, goes to the
            // error branch.
            if (transport.Status == HttpStatusCode.Accepted)
            {
                var transportList = new Table<ModelUserToken>();
                transportList.UnPackData(transport.Message);
                // The as-cast gives null when the first record is not a ModelUserToken. In that
                // case the stored token is left as it was and Accepted is still returned.
                var user = transportList.Records[0] as ModelUserToken;
                if (user != null)
                {
                    ApiHelper.Token = user.Token;
                }
            }
            else
            {
                // On failure the stored token is not changed, and the server's error text reaches
                // messageAction.
                SetMessageException(transport, messageAction);
            }
            return transport.Status;
        }

        public async Task<HttpStatusCode> Registrate(string phone, string email, string password, string lastName, string firstName, string middleName = null, Action<string> messageAction = null)
        {
            var parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters, false);
            parameters.Add("Phone", phone);
            parameters.Add("Email", email);
            parameters.Add("Password", GetPasswordSha1(password));
            parameters.Add("LastName", lastName);
            parameters.Add("FirstName", firstName);
            // The middle name is optional and is left out when it is null (the default) or empty.
            if (!String.IsNullOrEmpty(middleName))
            {
                parameters.Add("MiddleName", middleName);
            }
            var request = parameters.GetParameters();
            var talker = new TalkerAsync();
            var transportResultTask = talker.Post(ApiHelper.Url + "Register.jaxis", request, string.Empty, string.Empty, "application/x-www-form-urlencoded");

            var transport = await transportResultTask;
            // Called whatever the status. SetMessageException ignores Accepted responses, so after
            // a success the error properties keep their earlier values.
            SetMessageException(transport, messageAction);
            return transport.Status;
        }

        public async Task<HttpStatusCode> Activate(string login, string activationCode, Action<string> messageAction = null)
        {
            var parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters, false);
            parameters.Add("Login", login);
            parameters.Add("ActivationCode", activationCode);

            var request = parameters.GetParameters();
            var talker = new TalkerAsync();
            var transportResultTask = talker.Post(ApiHelper.Url + "Activate.jaxis", request, string.Empty, string.Empty, "application/x-www-form-urlencoded");

            var transport = await transportResultTask;
            SetMessageException(transport, messageAction);
            return transport.Status;
        }

        /// <summary>
        /// Puts the password between a fixed prefix and suffix, encodes the result as UTF-8, hashes
        /// it with SHA-1 and returns lowercase hex. The 20-byte digest gives 40 characters. Equal
        /// input always gives equal output, which is why every method that sends a password uses
        /// this helper.
        /// </summary>
        string GetPasswordSha1(string passwordUsual)
        {
            var salted = string.Format("SALT_PREFIX{0}SALT_SUFFIX",
                passwordUsual);
            var password = string.Empty;

            var enc = new UTF8Encoding();
            var dataArray = enc.GetBytes(salted);

            IDigest md = new Sha1Digest();
            var digest = new byte[md.GetDigestSize()];
            md.BlockUpdate(dataArray, 0, dataArray.Length);
            md.DoFinal(digest, 0);
            // The {0:x2} format pads each byte to two digits, so 0x05 becomes "05" and not "5",
            // which keeps the string at 40 characters.
            password = digest.Aggregate(string.Empty, (current, b) => current + string.Format("{0:x2}", b));
            return password;
        }

        /// <summary>
        /// Запрос на восстановление пароля
        /// </summary>
        public async Task<HttpStatusCode> ForgotPassword(string login, Action<string> messageAction = null)
        {
            // Cleared first so that a successful call leaves null here rather than an earlier
            // failure.
            MessageException = null;
            var parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters, false);
            parameters.Add("Login", login);
            var request = parameters.GetParameters();
            var talker = new TalkerAsync();
            var transportResultTask = talker.Post(ApiHelper.Url + "ForgotPassword.jaxis", request, string.Empty, string.Empty, "application/x-www-form-urlencoded");

            var transport = await transportResultTask;
            SetMessageException(transport, messageAction);

            if (transport.Status != HttpStatusCode.Accepted)
            {
                // On failure the unpacked error object is also kept in the static property,
                // besides the instance properties that SetMessageException has just set.
                MessageException = ManagerMessageException.UnPackMessageException(transport);
            }
            return transport.Status;
        }

        /// <summary>
        /// Подтверждение восстановление пароля
        /// </summary>
        public async Task<HttpStatusCode> ForgotPasswordConfirm(string login, String code, string newPassword, Action<string> messageAction = null)
        {
            var parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters, false);
            parameters.Add("Login", login);
            parameters.Add("Code", code);
            // Hashed the same way as in Login, so a later login with the new password matches what
            // the server stored.
            parameters.Add("NewPassword", GetPasswordSha1(newPassword));
            var request = parameters.GetParameters();
            var talker = new TalkerAsync();
            var transportResultTask = talker.Post(ApiHelper.Url + "ForgotPasswordConfirm.jaxis", request, string.Empty, string.Empty, "application/x-www-form-urlencoded");

            var transport = await transportResultTask;
            SetMessageException(transport, messageAction);
            return transport.Status;
        }

        /// <summary>
        /// Смена пароля
        /// </summary>
        public async Task<HttpStatusCode> ChangePassword(string currentPassword, string newPassword, string newPasswordConfirm, Action<string> messageAction = null)
        {
            var parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters, true);
            // All three values are hashed, so the server compares the new password and its
            // confirmation as hashes. Identical inputs give identical hashes.
            parameters.Add("CurrentPassword", GetPasswordSha1(currentPassword));
            parameters.Add("NewPassword", GetPasswordSha1(newPassword));
            parameters.Add("NewPasswordConfirm", GetPasswordSha1(newPasswordConfirm));
            var request = parameters.GetParameters();
            var talker = new TalkerAsync();
            var transportResultTask = talker.Post(ApiHelper.Url + "ChangePassword.jaxis", request, string.Empty, string.Empty, "application/x-www-form-urlencoded");

            var transport = await transportResultTask;
            SetMessageException(transport, messageAction);
            return transport.Status;
        }
    }
}
