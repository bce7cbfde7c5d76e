/*
 * Fetches the user's room list from the API and keeps only rooms typed "expert-chat". LoadRooms
 * posts the base parameters form-encoded, unpacks the reply into ModelRoom records and stores them
 * in ListModelRooms, which callers read after awaiting it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Managers {
  public class ManagerListRooms {
    public ManagerListRooms() {
      ListModelRooms = new List<ModelRoom>();
    }

    public List<ModelRoom> ListModelRooms { get; private set; }

    public async Task<HttpStatusCode> LoadRooms() {
      var result = HttpStatusCode.NotImplemented;

      // Cleared first so a failed or empty reply leaves no stale rooms behind.
      ListModelRooms = new List<ModelRoom>();

      var url = ApiHelper.Url + @"MyRoomListGet.jaxis";
      var parameters = new Parameters("&");
      ApiHelper.AddBaseParameters(parameters);

      string parametersString = parameters.GetParameters();

      var c = new TalkerAsync();
      TalkerAsyncResult r = await c.Post(url, parametersString, string.Empty, string.Empty, "application/x-www-form-urlencoded");
      // Only Accepted is treated as success; the status is returned either way, so callers must
      // check it before trusting the list.
      if (r.Status == HttpStatusCode.Accepted) {
        var rooms = new Table<ModelRoom>();
        rooms.UnPackData(r.Message);
        if (rooms.Records.Any()) {
          ListModelRooms = ApiHelper.ToListByType<ModelRoom>(rooms.Records).Where(x => x.OptionTypeCode == "expert-chat").ToList();
        }
      }
      result = r.Status;

      return result;
    }
  }
}
