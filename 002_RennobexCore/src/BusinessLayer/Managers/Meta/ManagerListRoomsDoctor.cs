/*
 * Loads rooms from the MyRoomListGet endpoint and keeps only those whose OptionTypeCode is
 * expert-chat, exposing them through ListModelRooms. Each LoadRooms call replaces the list, so it
 * reflects only the most recent load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Models.Meta;
using Rennobex.Core.DataAccessLayer;
using NorreRia.Conversion;
using NorreRia.HTTP;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Managers.Meta
{
    public class ManagerListRoomsDoctor
    {
        public ManagerListRoomsDoctor()
        {
            ListModelRooms = new List<ModelRoomDoctor>();
        }

        public List<ModelRoomDoctor> ListModelRooms { get; private set; }


        /// <summary>
        /// The list is reset first, so any status other than Accepted returns with the list empty.
        /// Unlike the favorites loaders, this request sends no Limit or Offset parameter.
        /// </summary>
        public async Task<HttpStatusCode> LoadRooms()
        {
            ListModelRooms = new List<ModelRoomDoctor>();

            string url = ApiHelper.Url + "MyRoomListGet.jaxis";

            NorreRia.Transport.Parameters requestParameters = new NorreRia.Transport.Parameters("&");
            ApiHelper.AddBaseParameters(requestParameters);
            
            string allParameters = requestParameters.GetParameters();

            TalkerAsync talkerAsync = new TalkerAsync();
            TalkerAsyncResult requestResult = await talkerAsync.Post(url, allParameters, string.Empty, string.Empty, "application/x-www-form-urlencoded");

            if (requestResult.Status == HttpStatusCode.Accepted)
            {
                Table<ModelRoomDoctor> tableNotes = new Table<ModelRoomDoctor>();
                tableNotes.UnPackData(requestResult.Message);

                if (tableNotes.Records.Any())
                {
                    // The match is exact and case-sensitive: a row with code Expert-Chat or a null
                    // code is dropped, so ListModelRooms can be empty even when the table had
                    // records.
                    ListModelRooms =
                        ApiHelper.ToListByType<ModelRoomDoctor>(tableNotes.Records)
                            .Where(x => x.OptionTypeCode == "expert-chat")
                            .ToList();
                }
            }

            return requestResult.Status;
        }




    }
}
