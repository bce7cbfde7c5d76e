/*
 * Wraps two form-encoded POST calls to the backend. ClinicWhereIWorkListGet goes to the admin URL
 * and turns the reply into a clinic id, while ClinicRoleClinicServiceEdit goes to the regular URL
 * and only reports the HTTP status. Both build the body the same way: base parameters from
 * ApiHelper first, then call-specific ones, joined with "&".
 */
using NorreRia.Transport;
using System;
using System.Net;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Models.Meta;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;

namespace Rennobex.Core.BusinessLayer.Managers.Meta
{
  public static class ManagerListClinicMy
  {
    public static async Task<string> ClinicWhereIWorkListGet()
    {
      var url = ApiHelper.UrlAdmin + "ClinicWhereIWorkListGet.jaxis";
      var parameters = new Parameters("&");
      ApiHelper.AddBaseParameters(parameters);

      var postData = parameters.GetParameters();
      var talkerAsync = new TalkerAsync();
      var postResultTask = talkerAsync.Post(url, postData, string.Empty, string.Empty, "application/x-www-form-urlencoded");
      var taskResult = await postResultTask;

      // Only Accepted counts as success here; any other status, including 200 OK, falls through to
      // the null result.
      if (taskResult.Status == HttpStatusCode.Accepted)
      {
        var table = new Table<ModelListClinic>();
        table.UnPackData(taskResult.Message);
        var records = table.GetRecordList();
        if (records.Count > 0)
        {
          // Only the first record is read, so when several clinics come back the rest are ignored,
          // and a record of another type also yields null.
          var data = records[0] as ModelListClinic;
          if (data != null)
          {
            return data.ClinicId.ToString();
          }
        }
      }
      return null;
    }

    public static async Task<HttpStatusCode> ClinicRoleClinicServiceEdit(int clinicServiceId, decimal amound)
    {
      var url = ApiHelper.Url + "ClinicRoleClinicServiceEdit.jaxis";
      var parameters = new Parameters("&");
      ApiHelper.AddBaseParameters(parameters);
      parameters.Add("ClinicServiceId", clinicServiceId);
      parameters.Add("Amount", amound);
      var postData = parameters.GetParameters();
      var talkerAsync = new TalkerAsync();
      var postResultTask = talkerAsync.Post(url, postData, string.Empty, string.Empty, "application/x-www-form-urlencoded");
      var taskResult = await postResultTask;
      return taskResult.Status;
    }
  }
}
