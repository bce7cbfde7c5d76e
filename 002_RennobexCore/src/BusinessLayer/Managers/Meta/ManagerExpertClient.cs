/*
 * Sends client and client-order requests to the server and turns the replies into results. Each
 * public method first clears the shared MessageException, then builds a form body: base parameters
 * from ApiHelper come first, followed by its own fields. It posts that body through TalkerAsync
 * and treats HttpStatusCode.Accepted (202) as success. On any other status, the reply text is
 * unpacked into MessageException, so callers should read it after awaiting a call and before
 * starting the next one on this class.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using NorreRia.HTTP;
using NorreRia.Transport;
using NorreRia.Conversion;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Core.BusinessLayer.Models.Meta;


#pragma warning disable 1591
namespace Rennobex.Core.BusinessLayer.Managers.Meta {
  public static class ManagerExpertClient {

    /// <summary>
    /// Holds the error record from the latest non-Accepted reply; every public method resets it to
    /// null on entry, and it stays null if that reply held no records.
    /// </summary>
    public static ModelMessageExceptionObj MessageException { get; private set; }


    /// <summary>
    /// Returns the first record of an Accepted reply as the added client, or null when the status
    /// is not Accepted, the table is empty, or that record is not a ModelClientThatWasAdded; only
    /// the non-Accepted path fills MessageException.
    /// </summary>
    public static async Task<ModelClientThatWasAdded> ExpertClientAdd(string firstName, string lastName, string middleName, string contactInfo) {

      // Cleared first so a value left by an earlier call is not taken as this call's failure.
      ManagerExpertClient.MessageException = null;
      string url = ApiHelper.Url + "ExpertClientAdd.jaxis";
      // Joining parameters with "&" yields a form-urlencoded body, matching the content type
      // passed to Post below.
      Parameters transportParam = new Parameters("&");
      ApiHelper.AddBaseParameters(transportParam, true);
      transportParam.Add("FirstName", firstName);
      transportParam.Add("LastName", lastName);
      transportParam.Add("MiddleName", middleName);
      transportParam.Add("ContactInfo", contactInfo);
      string body = transportParam.GetParameters();
      TalkerAsync tk = new TalkerAsync();
      // The awaited result carries both the HTTP status and the raw message text that the
      // unpacking below reads.
      Task<TalkerAsyncResult> taskTalker = tk.Post(url, body, string.Empty, string.Empty, "application/x-www-form-urlencoded");
      TalkerAsyncResult transport = await taskTalker;

      // Only 202 Accepted counts as success; 200 OK or any other status takes the error path.
      if (transport.Status == HttpStatusCode.Accepted) {
        Table<ModelClientThatWasAdded> tabInstance = new Table<ModelClientThatWasAdded>();
        tabInstance.UnPackData(transport.Message);
        List<Record> recList = tabInstance.GetRecordList();
        if (recList.Count > 0) {
          ModelClientThatWasAdded var = recList[0] as ModelClientThatWasAdded;
          if (var != null) {
            return var;
          }
        }
      }
      else {
        UnPackMessageException(transport);
      }
      return null;
    }


    /// <summary>
    /// Returns the raw status, so the caller checks for Accepted itself; the body of a successful
    /// reply is not read.
    /// </summary>
    public static async Task<HttpStatusCode> ExpertClientEdit(int clientId, string firstName, string lastName, string middleName, string contactInfo) {

      ManagerExpertClient.MessageException = null;
      string url = ApiHelper.Url + "ExpertClientEdit.jaxis";
      Parameters transportParam = new Parameters("&");
      ApiHelper.AddBaseParameters(transportParam, true);
      // ClientId identifies which client the name and contact fields are sent for.
      transportParam.Add("ClientId", clientId);
      transportParam.Add("FirstName", firstName);
      transportParam.Add("LastName", lastName);
      transportParam.Add("MiddleName", middleName);
      transportParam.Add("ContactInfo", contactInfo);
      string body = transportParam.GetParameters();
      TalkerAsync tk = new TalkerAsync();
      Task<TalkerAsyncResult> taskTalker = tk.Post(url, body, string.Empty, string.Empty, "application/x-www-form-urlencoded");
      TalkerAsyncResult transport = await taskTalker;
      if (transport.Status != HttpStatusCode.Accepted) {
        ManagerExpertClient.UnPackMessageException(transport);
      }
      return transport.Status;

    }


    /// <summary>
    /// Same request pattern with only the client id; on failure the status is returned and
    /// MessageException is filled from the reply.
    /// </summary>
    public static async Task<HttpStatusCode> ExpertClientDelete(int clientId) {

      ManagerExpertClient.MessageException = null;
      string url = ApiHelper.Url + "ExpertClientDelete.jaxis";
      Parameters transportParam = new Parameters("&");
      ApiHelper.AddBaseParameters(transportParam, true);
      transportParam.Add("ClientId", clientId);
      string body = transportParam.GetParameters();
      TalkerAsync tk = new TalkerAsync();
      Task<TalkerAsyncResult> taskTalker = tk.Post(url, body, string.Empty, string.Empty, "application/x-www-form-urlencoded");
      TalkerAsyncResult transport = await taskTalker;
      if (transport.Status != HttpStatusCode.Accepted) {
        ManagerExpertClient.UnPackMessageException(transport);
      }
      return transport.Status;

    }


    /// <summary>
    /// scheduleServiceIdList goes out as one string under the ClinicServiceId key, so any joining
    /// of several ids must already be done by the caller.
    /// </summary>
    public static async Task<HttpStatusCode> ClientOrderAdd(int clientId, long scheduleId, string scheduleServiceIdList) {
      string description = "test";

      ManagerExpertClient.MessageException = null;
      string url = ApiHelper.Url + "ClientOrderAdd.jaxis";
      Parameters transportParam = new Parameters("&");
      ApiHelper.AddBaseParameters(transportParam, true);
      transportParam.Add("ClientId", clientId);
      transportParam.Add("ScheduleId", scheduleId);
      transportParam.Add("ClinicServiceId", scheduleServiceIdList);
      transportParam.Add("Description", description);
      string body = transportParam.GetParameters();
      TalkerAsync tk = new TalkerAsync();
      Task<TalkerAsyncResult> taskTalker = tk.Post(url, body, string.Empty, string.Empty, "application/x-www-form-urlencoded");
      TalkerAsyncResult transport = await taskTalker;
      if (transport.Status != HttpStatusCode.Accepted) {
        ManagerExpertClient.UnPackMessageException(transport);
      }
      return transport.Status;

    }


    /// <summary>
    /// The order is identified by potentialId, sent under the PotentialId key, not by a client id.
    /// </summary>
    public static async Task<HttpStatusCode> ClientOrderDelete(long potentialId) {

      ManagerExpertClient.MessageException = null;
      string url = ApiHelper.Url + "ClientOrderDelete.jaxis";
      Parameters transportParam = new Parameters("&");
      ApiHelper.AddBaseParameters(transportParam, true);
      transportParam.Add("PotentialId", potentialId);
      string body = transportParam.GetParameters();
      TalkerAsync tk = new TalkerAsync();
      Task<TalkerAsyncResult> taskTalker = tk.Post(url, body, string.Empty, string.Empty, "application/x-www-form-urlencoded");
      TalkerAsyncResult transport = await taskTalker;
      if (transport.Status != HttpStatusCode.Accepted) {
        ManagerExpertClient.UnPackMessageException(transport);
      }
      return transport.Status;

    }


    /// <summary>
    /// Reads a failure reply as a table of ModelMessageExceptionObj and keeps only its first
    /// record; with no records it returns early, leaving the null set at method entry.
    /// </summary>
    private static void UnPackMessageException(TalkerAsyncResult transport) {
      var stripTable = new Table<ModelMessageExceptionObj>();
      stripTable.UnPackData(transport.Message);
      if (stripTable.GetRecordList().Count == 0) {
        return;
      }
      // The "as" cast gives null if the first record is of another type, so MessageException can
      // still end up null here.
      var obj = stripTable.Records[0] as ModelMessageExceptionObj;
      ManagerExpertClient.MessageException = obj;
    }
  }
}
