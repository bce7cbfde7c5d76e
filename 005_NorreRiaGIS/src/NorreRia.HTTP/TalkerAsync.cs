/*
 * Sends HTTP POST requests through one HttpClient shared by every instance and reports each
 * outcome as a TalkerAsyncResult. Post sends a UTF-8 text body with the given content type.
 * PostMultipart builds a multipart form in which FileParameter values become file parts and all
 * other values become text parts. Both pass their content to Send, which fills in the status, the
 * body bytes and the body text, or a wrapped error.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace NorreRia.HTTP
{
    /// <summary>
    /// HTTP-клиент: POST формы и multipart, результат - TalkerAsyncResult
    /// </summary>
    public class TalkerAsync
    {
        /// <summary>
        /// Static, so every instance and every call share one client and its connection pool.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient();

        public class FileParameter
        {
            public FileParameter(byte[] file, string fileName = "file", string contentType = "application/octet-stream")
            {
                File = file;
                FileName = fileName;
                ContentType = contentType;
            }

            public byte[] File { get; set; }
            public string FileName { get; set; }
            public string ContentType { get; set; }
        }

        public Task<TalkerAsyncResult> Post(string url, string data, string login = "", string password = "", string contentType = "application/x-www-form-urlencoded")
        {
            var content = new StringContent(data ?? string.Empty, Encoding.UTF8);
            content.Headers.ContentType = new MediaTypeHeaderValue(contentType);
            return Send(url, content);
        }

        public Task<TalkerAsyncResult> PostMultipart(string url, string login, Dictionary<string, object> fields)
        {
            var content = new MultipartFormDataContent();
            foreach (var field in fields)
            {
                var file = field.Value as FileParameter;
                if (file == null)
                {
                    // Invariant culture sends numbers the same way on every machine, so 1.5 goes
                    // out as "1.5" and not "1,5"; a null value becomes an empty part.
                    content.Add(new StringContent(Convert.ToString(field.Value, CultureInfo.InvariantCulture) ?? string.Empty), field.Key);
                    continue;
                }
                var part = new ByteArrayContent(file.File);
                part.Headers.ContentType = new MediaTypeHeaderValue(file.ContentType);
                // The file name goes into the part's Content-Disposition header.
                content.Add(part, field.Key, file.FileName);
            }
            return Send(url, content);
        }

        static async Task<TalkerAsyncResult> Send(string url, HttpContent content)
        {
            var result = new TalkerAsyncResult();
            try
            {
                using (var response = await Client.PostAsync(url, content))
                {
                    // Error statuses such as 404 do not throw here: the code is recorded and the
                    // body is read like any other.
                    result.Status = response.StatusCode;
                    result.ResponseBytes = await response.Content.ReadAsByteArrayAsync();
                    result.Message = Encoding.UTF8.GetString(result.ResponseBytes);
                }
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
            {
                // Connection failures and timeouts come back as a WebException that wraps the
                // original, with Status and the body left unset; any other exception propagates to
                // the awaiting caller.
                result.Exception = new WebException(ex.Message, ex);
            }
            return result;
        }
    }
}
