using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Managers

{
    /// <summary>
    /// All state is static and shared, so concurrent calls overwrite each other's ListFamilyItems
    /// and MessageException.
    /// </summary>
    public static class FamilyManager
    {
        private static string familyNames;

        public static ModelMessageExceptionObj MessageException { get; private set; }
        public static List<FamilyItem> ListFamilyItems { get; private set; }


        /// <summary>
        /// Получить имена детей пользователя, через запятую
        /// </summary>
        public static string FamilyNames
        {
            get
            {
                // Null means the list was never loaded, was cleared by ChildAdd or FamilyListGet,
                // or came back empty.
                if (ListFamilyItems == null)
                    return string.Empty;
                // Only members with IsChild equal to 1 are counted; other values are skipped.
                var familyName = ListFamilyItems
                    .Where(w => w.IsChild == 1)
                    .Select(s => s.FirstName)
                    .ToList();
                if (familyName.Count > 0)
                {
                    // The names are rebuilt on every read and stored in the static field, e.g.
                    // "Anna" and "Ivan" give "Anna, Ivan", while a single child gives just "Anna".
                    familyNames = familyName[0];
                    for (var i = 1; i < familyName.Count; i++)
                    {
                        familyNames += ", " + familyName[i];
                    }
                    return familyNames;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Добавление ребенка
        /// </summary>
        /// <param name="firstName">Имя, текст</param>
        /// <param name="lastName">Фамилия, текст</param>
        /// <param name="middleName">Отчество, текст. Необязательный параметр, по дефолту null</param>
        /// <param name="snils">СНИЛС ребенка, обязательный параметр</param>
        /// <param name="imageUrl">Ссылка на фото ребенка, необязательный параметр, по дефолту null</param>
        public static async Task<HttpStatusCode> ChildAdd(string firstName, string lastName, string middleName, string snils,
            string imageUrl = null)
        {
            var url = ApiHelper.Url + "ChildAdd.jaxis";
            var args = new Parameters("&");
            ApiHelper.AddBaseParameters(args, true);

            args.Add("FirstName", firstName);
            args.Add("LastName", lastName);
            // MiddleName and Image are left out of the form entirely when null or empty.
            if (!string.IsNullOrEmpty(middleName))
                args.Add("MiddleName", middleName);
            args.Add("Snils", snils);
            if (!string.IsNullOrEmpty(imageUrl))
                args.Add("Image", imageUrl);

            var parameters = args.GetParameters();
            var talker = new TalkerAsync();
            // ReSharper disable once AssignNullToNotNullAttribute
            var result = await talker.Post(url, parameters, string.Empty, string.Empty, "application/x-www-form-urlencoded");
            // Only 202 Accepted counts as success here and in the other requests; any other status
            // is returned unchanged to the caller.
            if (result.Status == HttpStatusCode.Accepted)
            {
                var tableRow = new Table<GuidItem>();
                tableRow.UnPackData(result.Message);
                var guidItem = tableRow.GetRecordList();
                if (guidItem.Count > 0)
                {
                    var guuid = guidItem[0] as GuidItem;
                    // A reply holding a GuidItem row drops the cached list, so FamilyNames stays
                    // empty until FamilyListGet is called again; ChildAdd does not reload it.
                    if (guuid != null)
                        ListFamilyItems = null;
                }
            }
            return result.Status;
        }
        
        /// <summary>
        ///  Запрос удаление члена семьи пользователя 
        /// </summary>
        /// <param name="childItem">FamilyItem член семьи пользователя, которого необходимо удалить</param>
        private static async Task<HttpStatusCode> ClientDeleteRequest(FamilyItem childItem)
        {
            // The previous error is reset so that after a successful call MessageException is
            // null.
            MessageException = null;
            var url = ApiHelper.Url + "ClientDeleteRequest.jaxis";
            var args = new Parameters("&");
            ApiHelper.AddBaseParameters(args, true);
            // With a null member no Guuid is sent at all.
            if (childItem != null)
                args.Add("Guuid", childItem.Guuid);
            var parameters = args.GetParameters();
            var talker = new TalkerAsync();
            // ReSharper disable once AssignNullToNotNullAttribute
            var result = await talker.Post(url, parameters, string.Empty, string.Empty, "application/x-www-form-urlencoded");
            // On success the family list is reloaded before returning; on failure the server reply
            // is unpacked into MessageException.
            if (result.Status == HttpStatusCode.Accepted)
                await FamilyListGet();
            else MessageException = ManagerMessageException.UnPackMessageException(result);
            return result.Status;
        }

        /// <summary>
        /// Подтверждение на удаление члена семьи (используя код подтверждения, 
        /// полученный ранее в теле письма, необходимо вызвать этот метод (ClientDeleteConfirm))
        /// </summary>
        /// <param name="childItem">FamilyItem член семьи пользователя, которого необходимо удалить</param>
        /// <param name="confirmationCode">Код подтверждения на удаление</param>
        private static async Task<HttpStatusCode> ClientDeleteConfirm(FamilyItem childItem, string confirmationCode)
        {
            MessageException = null;
            var url = ApiHelper.Url + "ClientDeleteConfirm.jaxis";
            var args = new Parameters("&");
            ApiHelper.AddBaseParameters(args, true);
            if (childItem != null)
                args.Add("Guuid", childItem.Guuid);
            // Sent even when null; the public callers decide whether the code is checked first.
            args.Add("Code", confirmationCode);
            var parameters = args.GetParameters();
            var talker = new TalkerAsync();
            var result = await talker.Post(url, parameters, string.Empty, string.Empty, "application/x-www-form-urlencoded");
            // ReSharper disable once InvertIf
            if (result.Status== HttpStatusCode.Accepted)
                   await FamilyListGet();
            else MessageException = ManagerMessageException.UnPackMessageException(result);
            return result.Status;
        }

        /// <summary>
        ///  Запрос удаление члена семьи пользователя 
        /// </summary>
        /// <param name="familyMember">FamilyItem член семьи пользователя, которого необходимо удалить</param>
        public static async Task<HttpStatusCode> RemoveFamilyMemberRequest(FamilyItem familyMember)
        {
            return await ClientDeleteRequest(familyMember);
        }

        /// <summary>
        /// Подтверждение на удаление члена семьи (используя код подтверждения, 
        /// полученный ранее в теле письма, необходимо вызвать этот метод (ClientDeleteConfirm))
        /// </summary>
        /// <param name="familyMember">FamilyItem член семьи пользователя, которого необходимо удалить</param>
        /// <param name="confirmationCode">Код подтверждения на удаление</param>
        public static async Task<HttpStatusCode> RemoveFamilyMemberConfirm(FamilyItem familyMember, string confirmationCode)
        {
            // Both checks throw before any request is sent, so MessageException keeps its previous
            // value.
            if (familyMember == null)
                throw new ArgumentNullException("familyMember");
            if (string.IsNullOrEmpty(confirmationCode))
                throw new ArgumentNullException("confirmationCode");
            return await ClientDeleteConfirm(familyMember, confirmationCode);
        }

        /// <summary>
        /// Подтверждение на удаление пользовательского профиля (используя код подтверждения, 
        /// полученный ранее в теле письма, необходимо вызвать этот метод (ClientDeleteConfirm))
        /// </summary>
        /// <param name="confirmationCode">Код подтверждения на удаление</param>
        public static async Task<HttpStatusCode> RemoveUserProfileConfirm(string confirmationCode)
        {
            // Passing null omits Guuid, so the confirmation applies to the user profile instead of
            // a family member.
            return await ClientDeleteConfirm(null, confirmationCode);
        }


        /// <summary>
        ///  Получение списка членов семьи пользователя
        /// </summary>
        public static async Task<HttpStatusCode> FamilyListGet()
        {
            // Both caches are cleared before the request, so after a failed call or an empty reply
            // ListFamilyItems stays null and FamilyNames returns an empty string.
            ListFamilyItems = null;
            familyNames = null;
            var url = ApiHelper.Url + "FamilyListGet.jaxis";
            var args = new Parameters("&");
            ApiHelper.AddBaseParameters(args, true);
            var parameters = args.GetParameters();

            var talker = new TalkerAsync();
            // ReSharper disable once AssignNullToNotNullAttribute
            var result = await talker.Post(url, parameters, string.Empty, string.Empty, "application/x-www-form-urlencoded");
            if (result.Status == HttpStatusCode.Accepted)
            {
                var table = new Table<FamilyItem>();
                table.UnPackData(result.Message);

                var listFamily = ApiHelper.ToListByType<FamilyItem>(table.Records);

                // An empty result leaves ListFamilyItems null rather than an empty list, so
                // readers must treat null as "no family members".
                if (listFamily.Any())
                    ListFamilyItems = listFamily;
            }
            return result.Status;
        }

    }
}
