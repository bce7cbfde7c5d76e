using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.BusinessLayer.Contracts;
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
    /// Loads the detailed view of one schedule entry from ScheduleGet.jaxis. Only HTTP 202 Accepted
    /// is treated as success.
    /// </summary>
    public static class ManagerScheduleDetailed
    {
        /// <summary>
        /// Returns null only when no usable record arrives and no schedule was passed in. Otherwise
        /// a model built from the given schedule stands in for the missing details.
        /// </summary>
        public static async Task<ModelScheduleDetailed> LoadData(long scheduleId, ModelScheduleClient schedule = null)
        {
			// Формирование запроса
			var fileName = ApiHelper.Url + "ScheduleGet.jaxis";
			var parameters = new Parameters("&");
			ApiHelper.AddBaseParameters(parameters, true);
			parameters.Add("ScheduleId", scheduleId);
			string post_data = parameters.GetParameters();

			// Отправка запроса
			var talker = new TalkerAsync();
			var task = talker.Post(fileName, post_data, string.Empty, string.Empty, "application/x-www-form-urlencoded");
			var index = await task;
			if (index.Status == HttpStatusCode.Accepted)
			{
				var data = new Table<ModelScheduleDetailed>();
				data.UnPackData(index.Message);

				// Заполнение ModelScheduleDetailed по ответу
                var scheduleModelList = ApiHelper.ToListByType<ModelScheduleDetailed>(data.Records);
                if (scheduleModelList.Any())
                {
                    // Only the first record is used. ScheduleId is overwritten with the requested
                    // id whatever the response carried.
                    var scheduleModel = scheduleModelList[0];
                    scheduleModel.ScheduleId = scheduleId;
                    // The cast gives both operands of ?? a common type. With no schedule passed
                    // in, the detailed model refers to itself as its own ModelShedule.
                    scheduleModel.ModelShedule = (IBusyCurrent)schedule ?? scheduleModel;
                    return scheduleModel;
                }
                else if (schedule != null) return new ModelScheduleDetailed(schedule);
			}
			else
				// Сконфигурированый ModelScheduleDetailed только со специалистом и услугой, которые переданы на вход
				// т.е. в ScheduleListGet.jaxis нет информации о том, кто дополнительно прикреплен к сеансу приема или какие услуги были выполнены в рамках сеанса
				if (schedule != null) return new ModelScheduleDetailed(schedule);
            return null;
        }

		/// <summary>
		/// Unlike the overload above, this never returns null. A failed or empty response yields a
		/// model built from schedule and expert. schedule must not be null, since its ScheduleId is
		/// read before the request.
		/// </summary>
		public static async Task<ModelScheduleDetailed> LoadData(ModelSchedule schedule, ModelExpert expert)
		{
			// Формирование запроса
			var fileName = ApiHelper.Url + "ScheduleGet.jaxis";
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
				var data = new Table<ModelScheduleDetailed>();
				data.UnPackData(index.Message);

				// Заполнение ModelScheduleDetailed по ответу
                var scheduleModelList = ApiHelper.ToListByType<ModelScheduleDetailed>(data.Records);
                ModelScheduleDetailed scheduleModel;
                if (scheduleModelList.Any())
                {
                    scheduleModel = scheduleModelList[0];
                    scheduleModel.ScheduleId = schedule.ScheduleId;
                    scheduleModel.ModelShedule = schedule;
                }
                else scheduleModel = new ModelScheduleDetailed(schedule, expert);

                return scheduleModel;
			}
			else
				// Сконфигурированый ModelScheduleDetailed только со специалистом и услугой, которые переданы на вход
				// т.е. в ScheduleListGet.jaxis нет информации о том, кто дополнительно прикреплен к сеансу приема или какие услуги были выполнены в рамках сеанса
				return new ModelScheduleDetailed(schedule, expert);
		}

		/// <summary>
		/// schedule must not be null; its ScheduleId is read here.
		/// </summary>
		public static async Task<ModelScheduleDetailed> LoadData(ModelScheduleClient schedule)
		{
			return await LoadData(schedule.ScheduleId, schedule);
		}
    }
}
