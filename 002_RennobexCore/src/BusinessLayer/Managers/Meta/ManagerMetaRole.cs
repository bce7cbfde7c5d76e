/*
 * Asks the admin API for the current user's roles and reports whether one of them is "clinic".
 * MyRoleListGet returns "clinic" when such a record is found and an empty string otherwise,
 * including on a non-Accepted status or an empty role table.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Models.Meta;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Managers.Meta {
  public static class ManagerMetaRole {
    public static async Task<string> MyRoleListGet() {
      var result = string.Empty;
      var url = ApiHelper.UrlAdmin + @"MyRoleListGet.jaxis";
      var parameters = new Parameters("&");
      ApiHelper.AddBaseParameters(parameters);

      string parametersString = parameters.GetParameters();

      var c = new TalkerAsync();
      TalkerAsyncResult r = await c.Post(url, parametersString, String.Empty, String.Empty, "application/x-www-form-urlencoded");
      if (r.Status == HttpStatusCode.Accepted) {
        var rolesMeta = new Table<ModelMetaRole>();
        rolesMeta.UnPackData(r.Message);
        // A null record list is handled the same as an empty one.
        if (rolesMeta.Records != null && rolesMeta.Records.Any()) {
          // Stops at the first record named "clinic"; other role names are skipped, so a user with
          // several roles still yields "clinic".
          for (var i = 0; i < rolesMeta.Records.Count; i++) {
            if ((rolesMeta.Records[i] as ModelMetaRole).RoleName == "clinic") {
              result = (rolesMeta.Records[i] as ModelMetaRole).RoleName;
              break;
            }
          }
        } else {
          result = string.Empty;
        }
      } else {
        result = string.Empty;
      }

      return result;
    }
  }
}
