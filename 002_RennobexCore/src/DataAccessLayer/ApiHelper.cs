using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NorreRia.Transport;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.BusinessLayer.Managers.Meta;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.BusinessLayer.Models.Meta;
using Rennobex.Core.LocalizationConst;

namespace Rennobex.Core.DataAccessLayer
{
    /// <summary>
    /// Адреса API, базовые поля запросов и преобразования записей
    /// </summary>
    public static class ApiHelper
    {
        public enum ServerType
        {
            Production,
            Test,
            Release
        }

        public const string Version = "11.16";
        public const string ProductionServerUrlTemplate = "https://api.clinic-portal.example/";
        public const string TestServerUrlTemplate = "https://test.clinic-portal.example/";
        public const string ReleaseServerUrlTemplate = "https://release.clinic-portal.example/";

        public static ServerType ServerToUse = ServerType.Production;

        private static ApiTalker _talkerApi;

        #region Адреса

        /// <summary>
        /// Адрес сервера: RENNOBEX_API_URL, иначе адрес по ServerToUse
        /// </summary>
        public static string ServerUrl
        {
            get
            {
                var url = Environment.GetEnvironmentVariable("RENNOBEX_API_URL");
                if (!string.IsNullOrEmpty(url))
                    return url;
                switch (ServerToUse)
                {
                    case ServerType.Test:
                        return TestServerUrlTemplate;
                    case ServerType.Release:
                        return ReleaseServerUrlTemplate;
                    default:
                        return ProductionServerUrlTemplate;
                }
            }
        }

        public static string Url { get { return ServerUrl + "api/"; } }
        public static string UrlAdmin { get { return ServerUrl + "admin/"; } }
        public static string StorageUrl { get { return ServerUrl + "storage/"; } }
        public static string PushUrl { get { return ServerUrl + "push/TokenAdd.jaxis"; } }
        public static string UrlOfNews { get { return ServerUrl + "news/images/"; } }
        public static string ReferenceToSite { get { return ServerUrl + "news/"; } }
        public static string AboutServiceUrl { get { return ServerUrl + "about"; } }
        public static string ReferenceTermsOfUse { get { return ServerUrl + "terms"; } }
        public static string ReferenceLicenseToUse { get { return ServerUrl + "license"; } }
        public static string ReferencePrivacyPolicy { get { return ServerUrl + "privacy"; } }

        #endregion

        public static string ApiKey { get { return "rennobex-android"; } }
        public static string Token { get; set; }
        public static int SortOrder { get; set; }
        public static double Latitude { get; set; }
        public static double Longitude { get; set; }

        public static ApiTalker TalkerApi
        {
            get { return _talkerApi ?? (_talkerApi = new ApiTalker()); }
        }

        /// <summary>
        /// Базовые поля запроса; staleCache = false - без сохраненного токена (анонимный запрос)
        /// </summary>
        public static void AddBaseParameters(Parameters parameters, bool staleCache = true)
        {
            parameters.Add("Version", Version);
            parameters.Add("ApiKey", ApiKey);
            if (staleCache && !string.IsNullOrEmpty(Token))
                parameters.Add("Token", Token);
        }

        public static List<T> ToListByType<T>(this List<Record> records) where T : Record
        {
            return records == null ? new List<T>() : records.Cast<T>().ToList();
        }

        public static List<int> ToListIds(string ids)
        {
            if (string.IsNullOrEmpty(ids))
                return new List<int>();
            return ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(id => int.Parse(id.Trim())).ToList();
        }

        public static async Task LoadAllClinics()
        {
            var managerClinic = new ManagerClinic();
            await managerClinic.LoadData();
            managerClinic.GetBusinessEntities();
        }

        #region Названия

        public static string ToSpecialityNames(Table<ModelSpecialities> specialities)
        {
            return Join(specialities.Records.ToListByType<ModelSpecialities>().Select(s => s.SpecialityName));
        }

        public static string ToSpecialityNames(Table<ModelSpecialityId> specialities)
        {
            var known = ManagerSpeciality.ListModelSpecialities ?? new List<ModelSpecialities>();
            return Join(specialities.Records.ToListByType<ModelSpecialityId>()
                .Select(s => known.FirstOrDefault(k => k.SpecialityId == s.SpecialityId))
                .Where(s => s != null).Select(s => s.SpecialityName));
        }

        public static string ToDoctorSpecialityNames(this Table<ModelSpecialitiesDoctor> specialities)
        {
            return Join(specialities.Records.ToListByType<ModelSpecialitiesDoctor>().Select(s => s.Name));
        }

        public static string ToSpecialityNames(Table<ModelSpecialitiesDoctor> specialities)
        {
            return specialities.ToDoctorSpecialityNames();
        }

        public static string ToClinicNames(List<ModelClinicSpecialityIds> clinics)
        {
            return Join(clinics.Select(c => c.ClinicName));
        }

        public static string ToSingleClinicNameFull(ModelClinicSpecialityIds clinic)
        {
            return string.IsNullOrEmpty(clinic.ClinicCategory) ? clinic.ClinicName : clinic.ClinicName + " (" + clinic.ClinicCategory + ")";
        }

        public static List<int> ToClinicIdsList(this List<ModelClinicSpecialityIds> clinics)
        {
            return clinics.Select(c => c.ClinicId).ToList();
        }

        public static string ToClinicContacts(List<ModelClinicSpecialityIds> clinics)
        {
            return Join(clinics.Select(c => c.PhoneNumber));
        }

        public static string ToLinkNames(Table<ModelLink> links)
        {
            return string.Join("\n", links.Records.ToListByType<ModelLink>().Select(l => l.Link));
        }

        public static bool ContainString(string[] nameLowSplited, string text)
        {
            return nameLowSplited != null && nameLowSplited.Any(word => word.StartsWith(text));
        }

        static string Join(IEnumerable<string> names)
        {
            return string.Join(", ", names.Where(n => !string.IsNullOrEmpty(n)));
        }

        #endregion

        #region Клиники

        public static ModelClinics ConvertToModelClinics(this ModelClinicSearch clinic)
        {
            return new ModelClinics
            {
                ClinicId = clinic.ClinicId,
                ClinicName = clinic.ClinicName,
                ClinicDescription = clinic.ClinicDescription,
                ClinicContact = clinic.ClinicContact,
                ClinicLongitude = clinic.ClinicLongitude,
                ClinicLatitude = clinic.ClinicLatitude,
                ClinicAddress = clinic.ClinicAddress,
                LocationId = clinic.LocationId,
                ClinicImageUrl = clinic.ClinicImageUrl,
                ClinicImageMinUrl = clinic.ClinicImageMinUrl,
                ExpertsCount = clinic.ExpertsCount,
                ClinicWorkTime = string.Join("\n", ConvertToWorkTime(clinic.ClinicWorkTime, null).Select(w => w.WorkTimeFull)),
                ClinicWebName = clinic.ClinicWebName,
                InFavorites = clinic.InFavorites
            };
        }

        /// <summary>
        /// Режим работы клиники по дням недели (Day: 1 - понедельник ... 7 - воскресенье), подряд идущие дни с одним временем - в одной строке
        /// </summary>
        public static List<ModelWorkTime> ConvertToClinicWorkTimeStringSingle(ModelClinicSpecialityIds clinic, DateTime? today = null)
        {
            return ConvertToWorkTime(clinic.ClinicWorkTime, today);
        }

        static List<ModelWorkTime> ConvertToWorkTime(Table<ModelClinicWorkTime> workTime, DateTime? today)
        {
            var result = new List<ModelWorkTime>();
            if (workTime == null)
                return result;
            var todayDay = (int)(today ?? DateTime.Today).DayOfWeek;
            if (todayDay == 0)
                todayDay = 7;
            var days = workTime.Records.ToListByType<ModelClinicWorkTime>().OrderBy(d => d.Day).ToList();
            for (var i = 0; i < days.Count; i++)
            {
                var first = days[i];
                while (i + 1 < days.Count && days[i + 1].Day == days[i].Day + 1
                       && days[i + 1].TimeStart == first.TimeStart && days[i + 1].TimeFinish == first.TimeFinish)
                    i++;
                var start = (int)first.Day % 7;
                var end = (int)days[i].Day % 7;
                result.Add(new ModelWorkTime
                {
                    CurrentIndexDayOfWeek = first.Day <= todayDay && todayDay <= days[i].Day ? 1 : 0,
                    DayOfWeekStart = LocalizationHelper.DictDaysOfWeek[(DayOfWeek)start],
                    DayOfWeekEnd = start == end ? null : LocalizationHelper.DictDaysOfWeek[(DayOfWeek)end],
                    WorkTimeStart = first.TimeStart,
                    WorkTimeEnd = first.TimeFinish
                });
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Услуги формы заявки врача, null - если формы нет
        /// </summary>
        public static async Task<List<ModelListClinicService>> CheckAcessToForm(int expertId, string serviceGroupCode)
        {
            var manager = new ManagerListClinicService();
            await manager.LoadServicesFromMyClinic(expertId, serviceGroupCode);
            return manager.ListModelServices != null && manager.ListModelServices.Any() ? manager.ListModelServices : null;
        }
    }
}
