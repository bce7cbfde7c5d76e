/*
 * Fetches the services recorded for one schedule entry and keeps them in a static list shared
 * across the application. LoadData empties the list, posts the schedule id with the base
 * parameters, and on an Accepted response replaces the list with the parsed records, each linked
 * back to the given schedule. Callers read ListModelScheduleService after awaiting the call, and
 * each call discards what the previous one loaded.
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
    public class ManagerScheduleService
    {
        public static List<ModelScheduleService> ListModelScheduleService { get; private set; }

        static ManagerScheduleService()
        {
            ListModelScheduleService = new List<ModelScheduleService>();
        }

        /// <summary>
        /// Загружает другие сервисы, произведенные в конкретном ScheduleId
        /// </summary>
        /// <param name="schedule">ScheduleId</param>
        /// <returns>Статус завершения</returns>
        public static async Task<HttpStatusCode> LoadData(ModelSchedule schedule)
        {
            // Cleared first so that, on a non-Accepted status, readers see an empty list rather
            // than services of a previously loaded schedule.
            ListModelScheduleService.Clear();

			// Формирование запроса
			var fileName = ApiHelper.Url + "ScheduleServiceListGet.jaxis";
			var parameters = new Parameters("&");
			ApiHelper.AddBaseParameters(parameters, true);
			parameters.Add("ScheduleId", schedule.ScheduleId);
			string post_data = parameters.GetParameters();

			// Отправка запроса
			var talker = new TalkerAsync();
			var task = talker.Post(fileName, post_data, string.Empty, string.Empty, "application/x-www-form-urlencoded");
			var index = await task;
			if (index.Status == HttpStatusCode.Accepted)
			{
				var data = new Table<ModelScheduleService>();
				data.UnPackData(index.Message);

				// Заполнение ListModelScheduleService по ответу
				ListModelScheduleService = ApiHelper.ToListByType<ModelScheduleService>(data.Records);
			    // Each item is stamped with the caller's schedule id and object, overwriting
			    // whatever the parsed record held in those properties.
			    foreach (var item in ListModelScheduleService)
			    {
			        item.ScheduleId = schedule.ScheduleId;
			        item.ModelSchedule = schedule;
			    }
			}
		    // Returned for both outcomes; only Accepted means the list was refilled.
		    return index.Status;
        }

    }
}
