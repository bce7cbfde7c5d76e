/*
 * Two static calls to the remote image service. Each builds its address from ApiHelper.Url, posts
 * through TalkerAsync, and treats only HTTP 202 Accepted as success. On success each unpacks the
 * response body into a typed Table and reads the first record. ImageAdd uploads raw JPEG bytes and
 * returns the new image guid, which ImageUrlGet can then turn into a link. Neither method keeps
 * state between calls, and every failure ends as an empty string rather than an exception from the
 * response check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using NorreRia.Transport;
using NorreRia.HTTP;

using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using System.Net;

namespace Rennobex.Core.BusinessLayer.Managers
{
    public  static class ImageManager
    {
        /// <summary>
        /// Получить ссылку на уменьшенную картинку
        /// </summary>       
        public  static async Task<string> ImageUrlGet(string guid)
        {
            string url = ApiHelper.Url + "ImageUrlGet.jaxis";
            Parameters parameters = new Parameters("&");
		    // Base parameters go in first, then the request-specific fields are appended to the
		    // same form body.
		    ApiHelper.AddBaseParameters(parameters, true);

		    parameters.Add("Guid", guid);
		    // The size is fixed at 300 by 300, so callers cannot ask for any other thumbnail size.
		    parameters.Add("Width", 300);
            parameters.Add("Height", 300);

		    TalkerAsync talker = new TalkerAsync();
		    TalkerAsyncResult resultPost = await talker.Post(url, parameters.GetParameters(),String.Empty,String.Empty, "application/x-www-form-urlencoded");
            // Any status other than 202, including 200 OK, falls through to the empty-string
            // result.
            if (resultPost.Status == HttpStatusCode.Accepted)
		    {
                Table<ImageUrlItem> result = new Table<ImageUrlItem>();
                result.UnPackData(resultPost.Message,null,null );
                List<Record> lst = result.GetRecordList();
                if (lst.Count > 0)
                {
                    // The `as` cast yields null when the first record is of another type, which
                    // also leads to the empty string.
                    var item = lst[0] as ImageUrlItem;
                    if (item != null)
                    {
                        return  item.Url ;
                    }
                }
		    }
            // An empty string covers a failed request, an empty table and a wrong record type
            // alike, so callers cannot tell these apart.
            return string.Empty;
        }

        /// <summary>
        /// Добавить картинку в Clientimages
        /// Guid возвращается после POST запроса в формате "12345678-1234-1234-1234-123456789012"
        /// Guid используется как  ключа в дальнейших запросах к этой картинке
        /// </summary>
        public  static async Task<string> ImageAdd(byte[] imageData)
        {
            string url = ApiHelper.Url + "ImageAdd.jaxis";

            // These multipart fields carry the ApiHelper key and token explicitly, together with a
            // fixed version string and id, because the multipart post takes a dictionary instead
            // of a Parameters object.
            var data = new Dictionary<string, object>()
            {
                { "Version", "11.16" },
                { "ApiKey", ApiHelper.ApiKey },
                { "Token", ApiHelper.Token },                
                { "id", 1 },
            };
            // The file name and MIME type are always JPEG; the bytes themselves are not inspected.
            var fileParameter = new TalkerAsync.FileParameter(imageData, "UserImage.jpg", "image/jpeg");
            data.Add("Image", fileParameter);

            TalkerAsync talker = new TalkerAsync();
            TalkerAsyncResult resultPost = await talker.PostMultipart(url, string.Empty, data);
            if (resultPost.Status == HttpStatusCode.Accepted)
            {
                var responseMessage = resultPost.Message;
                Table<ModelClientImage> responseModel = new Table<ModelClientImage>();
                responseModel.UnPackData(responseMessage, null, null);
                // A null or empty record list gives an empty string, the same as a non-202 status.
                if (responseModel.Records != null && responseModel.Records.Any())
                {
                    return (responseModel.Records[0] as ModelClientImage).ClientImageGuid;                   
                }
            }
            return string.Empty;
        }
    }
}
