/*
 * Loads schedule records from the MyScheduleListGet endpoint, which takes no expert or date
 * filter, and keeps the results on the instance. The raw Table goes in Data and its records in
 * ListModelSchedule, along with the last status and, on failure, the transport exception.
 */
using System.Net;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;
using NorreRia.Transport;
using System.Collections.Generic;

namespace Rennobex.Core.BusinessLayer.Managers
{
	public class ManagerScheduleClient
	{
		public Table<ModelScheduleClient> Data { get; private set; }
        public HttpStatusCode Status { get; private set; }
        public System.Net.WebException Exception { get; private set; }
		// список записей графика работы
		public List<ModelScheduleClient> ListModelSchedule { get; private set; }

		public ManagerScheduleClient() {}

		public async Task<HttpStatusCode> LoadData(bool useLimit = false)
		{
			string url = ApiHelper.Url + "MyScheduleListGet.jaxis";
			
			Parameters f = new Parameters("&");
			ApiHelper.AddBaseParameters(f, true);
			// With useLimit the request asks for 20 records; Offset is always 0, so only the first
			// page is ever requested.
			if (useLimit)
				f.Add("Limit", 20);
			f.Add("Offset", 0);

			string parameters = f.GetParameters();

			TalkerAsync w = new TalkerAsync();
			TalkerAsyncResult talkerAsyncResult = await w.Post(url, parameters, string.Empty, string.Empty, "application/x-www-form-urlencoded");

			// Status is set on every call, but Data and ListModelSchedule change only on 202
			// Accepted and Exception only otherwise, so values from an earlier call can remain
			// beside a newer status.
			this.Status = talkerAsyncResult.Status;
			
			if (Status == HttpStatusCode.Accepted)
			{
				this.Data = new Table<ModelScheduleClient>();
                Data.UnPackData(talkerAsyncResult.Message, null, null);
				this.ListModelSchedule = Data.Records.ToListByType<ModelScheduleClient>();
			}
			else
			{
				this.Exception = talkerAsyncResult.Exception;
			}
			return this.Status;
		}
	}
}
