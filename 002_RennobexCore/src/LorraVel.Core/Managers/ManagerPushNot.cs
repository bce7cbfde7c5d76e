/*
 * Registers a device's push token with the server and reads URLs from incoming pushes. SendToken
 * posts the token, the device details and the current culture name to ApiHelper.PushUrl. The other
 * helpers classify a push URL as a visit or a review, extract the visit id, and check that the
 * push came from the server environment the app uses.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;
using NorreRia.Transport;

namespace LorraVel.Core.Managers
{
	public static class ManagerPushNot
	{

		#region Методы

		public static async Task<HttpStatusCode> SendToken(string idDevice, string pnsId, string pnsType, bool isTablet, string deviceModel, string deviceName = null)
		{
			Parameters f = new Parameters("&");
			ApiHelper.AddBaseParameters(f, true);
			f.Add("DeviceId", idDevice);
			f.Add("PNSToken", pnsId);
			f.Add("PNSCode", pnsType);
			f.Add("IsTablet", Convert.ToInt32(isTablet));
			f.Add("Locale", CultureInfo.CurrentCulture.Name);
			f.Add("Model", deviceModel);
			f.Add("Name", deviceName);

			string parameters = f.GetParameters();

			TalkerAsync w = new TalkerAsync();
			TalkerAsyncResult talkerAsyncResult = await w.Post(ApiHelper.PushUrl, parameters, string.Empty, string.Empty, "application/x-www-form-urlencoded");

			return talkerAsyncResult.Status;
		}

		// Вытаскиевает id видимита приема из url push, он должен содержать ID приема 
		// Пример /url/end_point/visit/visit+id/review
		public static string GetVisitIdFromUrl(string url)
		{
			// Example: "/api/visit/123/review" becomes "/api/123", splits into "", "api" and
			// "123", and "123" is returned; a trailing slash would return an empty string.
			string[] a = url.Replace("/visit/", "/").Replace("/review", string.Empty).Split('/');
			return a[a.Length - 1];
		}

		// Проверяет является ли из url push - visit
		public static bool IsVisit(string url)
		{
			return url.Contains("/visit/") && !url.Contains("/review");
		}

		// Проверяет является ли из url push - review
		public static bool IsReview(string url)
		{
			return url.Contains("/visit/") && url.Contains("/review");
		}

		public static bool IsPushUrlAndAppServerMatch(string pushUrl)
		{
			// In Production a push matches only if its URL holds neither the test nor the release
			// prefix; otherwise it must hold the prefix of ApiHelper.Url.
			if (ApiHelper.ServerToUse == ApiHelper.ServerType.Production)
			{
				return !pushUrl.ToLower().Contains(ApiHelper.TestServerUrlTemplate.ToLower().Split(new string[] { "clinic-portal.example" }, StringSplitOptions.RemoveEmptyEntries)[0]) && !pushUrl.ToLower().Contains(ApiHelper.ReleaseServerUrlTemplate.ToLower().Split(new string[] { "clinic-portal.example" }, StringSplitOptions.RemoveEmptyEntries)[0]);
			}

			return pushUrl.ToLower().Contains(ApiHelper.Url.ToLower().Split(new string[] { "clinic-portal.example" }, StringSplitOptions.RemoveEmptyEntries)[0]);
		}

		#endregion

	}

}
