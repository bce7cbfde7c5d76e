/*
 * Fetches calendar entries for an expert over a date range from the ScheduleCalendarListGet
 * endpoint and stores them in ListModelScheduleCalendar. It builds the same kind of form-encoded
 * request as the schedule manager, but it has no base class and reports nothing on failure. The
 * caller gets only the status code, and the list keeps whatever the last successful load put
 * there, or null before any.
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
	public class ManagerScheduleCalendar
	{

		#region Поля и свойства

		// список записей графика работы
		public List<ModelScheduleCalendar> ListModelScheduleCalendar { get; private set; }

		#endregion

		#region Конструкторы
		
		public ManagerScheduleCalendar() {}
		
		#endregion

		#region Методы

		/// <summary>
		/// The argument order differs from ManagerSchedule.LoadData: the dates come first, then
		/// expertId, and clinicId comes before specialityId, so positional calls must follow this
		/// signature.
		/// </summary>
		public async Task<HttpStatusCode> LoadData(DateTime dateFrom, DateTime dateTo, int expertId, int clinicId = 0, int specialityId = 0)
		{
			string url = ApiHelper.Url + "ScheduleCalendarListGet.jaxis";

            Parameters f = new Parameters("&");
            ApiHelper.AddBaseParameters(f, true);
            f.Add("DateFrom", DateEncoder.EncodeTimeStamp(dateFrom, DateEncoder.Filling.dash));
            f.Add("DateTo", DateEncoder.EncodeTimeStamp(dateTo, DateEncoder.Filling.dash));
            f.Add("ExpertId", expertId);
			// A zero or negative id leaves that filter out.
			if (specialityId > 0)
                f.Add("SpecialityId", specialityId);
            if (clinicId > 0)
                f.Add("ClinicId", clinicId);

			string parameters = f.GetParameters();

			TalkerAsync w = new TalkerAsync();
			TalkerAsyncResult talkerAsyncResult = await w.Post(url, parameters, string.Empty, string.Empty, "application/x-www-form-urlencoded");

			HttpStatusCode status = talkerAsyncResult.Status;

			if (status == HttpStatusCode.Accepted)
			{
				var records = new Table<ModelScheduleCalendar>();
				records.UnPackData(talkerAsyncResult.Message, null, null);
				ListModelScheduleCalendar = records.Records.ToListByType<ModelScheduleCalendar>();
			}
			return status;
		}


		#endregion
	}
}
