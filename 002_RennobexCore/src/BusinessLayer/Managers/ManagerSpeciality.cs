/*
 * Loads the speciality list from the server and exposes it as filtered business entities. LoadData
 * posts the base parameters, optionally restricted to the tourism service group, and records the
 * status. On an Accepted response it keeps the unpacked table in Data; otherwise it keeps the
 * transport exception. GetBusinessEntities is meant to run after a successful LoadData: it turns
 * Data's records into the returned list and also refills the static ListModelSpecialities, which
 * all instances share.
 */
namespace Rennobex.Core.BusinessLayer.Managers
{
    using Rennobex.Core.BusinessLayer.Contracts;
    using Rennobex.Core.BusinessLayer.Models;
    using Rennobex.Core.DataAccessLayer;
    using NorreRia.HTTP;
    using NorreRia.Transport;
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Threading.Tasks;

    public class ManagerSpeciality : ManagerAbstract
    {
        public ManagerSpeciality(){}

        /// <summary>
        /// Данные, полученные от сервера.
        /// </summary>
        public Table<ModelSpecialities> Data { get; set; }

        /// <summary>
        /// Статус ответа.
        /// </summary>
        public HttpStatusCode Status { get; set; }

        /// <summary>
        /// Выкинутый объект при выбрасывании исключения при запросе.
        /// </summary>
        public WebException Exception { get; set; }

        /// <summary>
        /// Возвращает список бизнес-сущностей, полученных от сервера.
        /// </summary>
        /// <returns></returns>
        public override List<IBusinessEntityFiltered> GetBusinessEntities()
        {
            // Data is set only by an Accepted response, so before any successful load callers get
            // null rather than an empty list.
            if (Data == null) {return null;}
            var list = new List<IBusinessEntityFiltered>();
            var listTable = Data.GetRecordList();
            // Replaced rather than appended, so the static list mirrors only the latest call; both
            // lists hold the same record objects.
            ListModelSpecialities = new List<ModelSpecialities>();
            foreach (ModelSpecialities item in listTable)
            {
                list.Add(item);
                ListModelSpecialities.Add(item);
            }
            return list;
        }

	    public static List<ModelSpecialities> ListModelSpecialities { get; private set; }

        /// <summary>
        /// Загрузка данных с сервера.
        /// </summary>
        /// <returns>Статус ответа.</returns>
        public override async Task<HttpStatusCode> LoadData(bool isMedicalTourismSearch = false)
        {
            var fileName = ApiHelper.Url + "SpecialityListGet.jaxis";
            var parameters = new Parameters("&");
            ApiHelper.AddBaseParameters(parameters, true);
            // With the flag set the request carries ServiceGroupCode=tourism; otherwise no group
            // filter is sent.
            if (isMedicalTourismSearch)
            { 
                parameters.Add("ServiceGroupCode", "tourism");
            }
            string postData = parameters.GetParameters();
            var talker = new TalkerAsync();
            var task = talker.Post(fileName, postData, string.Empty, string.Empty, "application/x-www-form-urlencoded");
            var index = await task;
            Status = index.Status;
            if (Status == HttpStatusCode.Accepted)
            {
                Data = new Table<ModelSpecialities>();
                Data.UnPackData(index.Message);
            }
            else
            {
                // Data is not reset here, so after a failed reload GetBusinessEntities still
                // returns the last successful records; Exception likewise keeps its value after a
                // later success.
                Exception = index.Exception;
            }
            return Status;
        }
    }


}
