/*
 * Keeps an in-memory list of one room's messages and wraps three server calls: loading messages,
 * posting a message and uploading an attachment. LoadData either rebuilds the list or appends to
 * it, depending on whether a last message is passed. When one is passed, its MessageTime is
 * encoded and sent so the server can continue from that point. AddMessage returns the new message
 * id, and RoomAttachFile returns the ShareGuid of the uploaded file. Only HttpStatusCode.Accepted
 * counts as success. Otherwise the methods return the raw status, 0 or an empty string.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using NorreRia.HTTP;
using NorreRia.Transport;
using System.Net;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;

namespace Rennobex.Core.BusinessLayer.Managers
{
    public class ManagerMessage
    {
        /// <summary>
        /// Shared by LoadData and the MessageList property, and replaced wholesale on every full
        /// load.
        /// </summary>
        private List<ModelMessage> _messageList = new List<ModelMessage>();

        public ManagerMessage() { }

        /// <summary>
        /// A full load assigns a new list instance to the field, so a reference taken from this
        /// getter earlier will not see the reloaded messages.
        /// </summary>
        public List<ModelMessage> MessageList
        {
            get { return _messageList; }
            set { _messageList = value; }
        }

        /// <summary>
        /// Загрузить сообщения из комнаты
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="lastMessage"></param>
        /// <returns></returns>
        public async Task<HttpStatusCode> LoadData(long roomId, ModelMessage lastMessage = null)
        {
            const string methodName = "MessageListGet.jaxis";
            var url = ApiHelper.Url + methodName;

            var param = new Parameters("&");
            ApiHelper.AddBaseParameters(param);
            param.Add("RoomId", roomId);
            // The list is cleared before the request is sent. If a full load then fails, the list
            // stays empty rather than keeping its old contents.
            if (lastMessage != null)
                param.Add("MessageTime", DateEncoder.EncodeDate(lastMessage.MessageTime));
            else
                _messageList.Clear();
            var parameters = param.GetParameters();

            var talker = new TalkerAsync();
            var stateResult = await talker.Post(url, parameters, string.Empty, string.Empty);
            if (stateResult.Status == HttpStatusCode.Accepted)
            {
                var messages = new Table<ModelMessage>();
                messages.UnPackData(stateResult.Message);
                // With a lastMessage, the returned records are added after the existing ones.
                // Without one, the list becomes exactly what the server returned.
                if (lastMessage != null)
                    _messageList.AddRange(ApiHelper.ToListByType<ModelMessage>(messages.Records));
                else
                    _messageList = ApiHelper.ToListByType<ModelMessage>(messages.Records);
            }

            // On a non-Accepted status the list is left as it was before the request, apart from
            // the clearing described above.
            return stateResult.Status;
        }

        /// <summary>
        /// Добавить сообщение
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="messageType"></param>
        /// <param name="bodyText"></param>
        /// <param name="rating"></param>
        /// <param name="attachments"></param>
        /// <param name="parentMessageId"></param>
        /// <returns></returns>
        public async Task<long> AddMessage(
            long roomId,
            ModelMessage.MessageType messageType,
            string bodyText,
            float rating,
            string[] attachments = null,
            int parentMessageId = 0)
        {
            const string methodName = "MessageAdd.jaxis";
            var url = ApiHelper.Url + methodName;

            var param = new Parameters("&");
            ApiHelper.AddBaseParameters(param);
            param.Add("RoomId", roomId);
            // The enum is sent as its short numeric value.
            param.Add("MessageTypeId", (short)messageType);
            param.Add("Body", bodyText);
            param.Add("Rate", rating);
            // Attachments are sent as one comma-joined value, for example {"a","b"} becomes "a,b".
            // The parameter is omitted when the array is null or empty.
            if (attachments != null && attachments.Length>0)
                param.Add("Attachments", string.Join(",", attachments));
            // A value of 0 means no parent, so the parameter is not sent at all.
            if (parentMessageId != 0)
                param.Add("ParentMessageId", parentMessageId);
            var parameters = param.GetParameters();

            var talker = new TalkerAsync();
            var stateResult = await talker.Post(url, parameters, string.Empty, string.Empty);
            if (stateResult.Status == HttpStatusCode.Accepted)
            {
                var responseHolder = new Table<AddMessageResponseHolder>();
                responseHolder.UnPackData(stateResult.Message);
                var values = ApiHelper.ToListByType<AddMessageResponseHolder>(responseHolder.Records);
                if (values.Any())
                    return values[0].MessageId;
            }

            // 0 means failure, either a non-Accepted status or a response with no records.
            return 0;
        }

        /// <summary>
        /// Прикрепить файл
        /// </summary>
        /// <param name="filename">Имя файла</param>
        /// <param name="fileData">Содержимое файла</param>
        /// <param name="roomId">id Комнаты</param>
        /// <returns>Хеш</returns>
        public async Task<string> RoomAttachFile(string filename, byte[] fileData, long roomId)
        {
            const string methodName = "RoomAttachFile.jaxis";
            var url = ApiHelper.Url + methodName;

            // The multipart call takes a dictionary rather than a Parameters object. So the
            // version, key, token and room id are put in here directly, with the room id converted
            // to a string.
            var dictionary = new Dictionary<string, object>();
            dictionary.Add("Version", "11.16");
            dictionary.Add("ApiKey", ApiHelper.ApiKey);
            dictionary.Add("Token", ApiHelper.Token);
            dictionary.Add("RoomId", roomId.ToString());
            // The file bytes and name travel as a single entry under the key "File".
            var file = new TalkerAsync.FileParameter(fileData, filename);
            dictionary.Add("File", file);

            var talker = new TalkerAsync();
            var stateResult = await talker.PostMultipart(url, string.Empty, dictionary);
            if (stateResult.Status == HttpStatusCode.Accepted)
            {
                var responseHolder = new Table<ModelMessageFile>();
                responseHolder.UnPackData(stateResult.Message);
                if (responseHolder.Records != null && responseHolder.Records.Any())
                {
                    // Only the first record is read, and its ShareGuid is what the caller gets
                    // back.
                    var response = (ModelMessageFile)responseHolder.Records[0];
                    return response.ShareGuid;
                }
            }
            // An empty string is returned both for a failed upload and for an empty response.
            return string.Empty;
        }

        /// <summary>
        /// Private record type used only to read the new message id from field 0 of the MessageAdd
        /// response.
        /// </summary>
        private class AddMessageResponseHolder : Record
        {
            public AddMessageResponseHolder()
                : base(typeof(AddMessageResponseHolder))
            { }
            public AddMessageResponseHolder(Record columns)
                : base(typeof(AddMessageResponseHolder), columns)
            { }

            [Field(0)]
            public long MessageId { get; set; }
        }
    }
}
