/*
 * Asks the server for payment data for a schedule slot. LoadData sends the two completion
 * addresses as ReturnUrl and FailUrl together with a mobile page view. It turns the first record
 * of an Accepted reply into a ModelPayment.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Models;
using NorreRia.Transport;
using Rennobex.Core.DataAccessLayer;

namespace Rennobex.Core.BusinessLayer.Managers
{
    public static class ManagerPayment
    {
        /// <summary>
        /// Public, mutable static fields; any change applies to every later LoadData call.
        /// </summary>
        public static string PaymentConfirmed = "https://clinic-booking.example/SUCCESS";//завершение платежа
        public static string PaymentFailed = "https://clinic-booking.example/FAILED";//завершение платежа


        public static async Task<ModelPayment> LoadData(long scheduleId)
        {

            string url = ApiHelper.Url + "Pay.jaxis";
            Parameters parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters);
            parameters.Add("ScheduleId", scheduleId);
            parameters.Add("ReturnUrl", PaymentConfirmed);
            parameters.Add("FailUrl", PaymentFailed);
            parameters.Add("PageView", "MOBILE");//тип страници пригодной для чтения с текущего устройства
            string strparameters = parameters.GetParameters();

            NorreRia.HTTP.TalkerAsync talker = new NorreRia.HTTP.TalkerAsync();
            NorreRia.HTTP.TalkerAsyncResult transport = await talker.Post(url, strparameters, string.Empty, string.Empty);

            // Never returns null: a failed request, an empty reply or a record that is not a
            // ModelPayment all give a new empty ModelPayment.
            if (transport.Status == System.Net.HttpStatusCode.Accepted)
            {
                Table<ModelPayment> table = new Table<ModelPayment>();
                table.UnPackData(transport.Message);
                Record r = table.GetRecordList().FirstOrDefault();
                ModelPayment m = r as ModelPayment;
                if(m == null)
                    return new ModelPayment();
                else
                    return m;
            }
            return new ModelPayment();
        }

    }
}
