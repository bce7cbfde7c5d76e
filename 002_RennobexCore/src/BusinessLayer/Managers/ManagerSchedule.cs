/*
 * Fetches one expert's work-schedule records for a date range by posting form-encoded parameters
 * to the ScheduleListGet endpoint, then unpacks the reply into ListModelSchedule. The status code
 * is returned either way. On failure the reply goes to SetMessageException from ManagerException,
 * which uses the optional message callback passed to the constructor. ListModelSchedule stays null
 * until a load succeeds, and a failed load leaves the previous list in place, so callers should
 * check the returned status before reading it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Managers
{
	public class ManagerSchedule : ManagerException
	{

		#region Поля и свойства

		// список записей графика работы
		public List<ModelSchedule> ListModelSchedule { get; private set; }

		#endregion

		#region Конструкторы
		
		public ManagerSchedule(Action<string> messAct = null) : base(messAct) {}
		
		#endregion

		#region Методы

		/// <summary>
		/// A specialityId or clinicId of zero or less leaves that filter out of the request
		/// entirely.
		/// </summary>
		public async Task<HttpStatusCode> LoadData(int expertId, DateTime dateFrom, DateTime dateTo, int specialityId = 0, int clinicId = 0)
		{
			string url = ApiHelper.Url + "ScheduleListGet.jaxis";
			
			Parameters f = new Parameters("&");
			ApiHelper.AddBaseParameters(f, true);
			f.Add("ExpertId", expertId);
			f.Add("DateFrom", DateEncoder.EncodeTimeStamp(dateFrom, DateEncoder.Filling.dash));
			f.Add("DateTo", DateEncoder.EncodeTimeStamp(dateTo, DateEncoder.Filling.dash));
			if (specialityId > 0)
				f.Add("SpecialityId", specialityId);
			if (clinicId > 0)
				f.Add("ClinicId", clinicId);

			string parameters = f.GetParameters();

			TalkerAsync w = new TalkerAsync();
			TalkerAsyncResult talkerAsyncResult = await w.Post(url, parameters, string.Empty, string.Empty, "application/x-www-form-urlencoded");

			HttpStatusCode status = talkerAsyncResult.Status;
			
			// Only 202 Accepted counts as success; any other code, including 200 OK, goes to the
			// error branch.
			if (status == HttpStatusCode.Accepted)
			{
				var records = new Table<ModelSchedule>();
				records.UnPackData(talkerAsyncResult.Message, null, null);
				ListModelSchedule = records.Records.ToListByType<ModelSchedule>();
			}
			else
			{
				SetMessageException(talkerAsyncResult);
			}
			return status;
		}


		#endregion
	}
}
