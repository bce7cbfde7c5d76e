/*
 * Reads and updates an expert profile through endpoints under ApiHelper.UrlAdmin, not
 * ApiHelper.Url as the client calls use. Both methods build a form body that starts with
 * ApiHelper's base parameters, post it with TalkerAsync, and await the status and message. Unlike
 * ManagerExpertClient, no error record is unpacked and no shared state is kept. A failure shows
 * only as a null result or a non-Accepted status.
 */
using System;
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
  public static class ManagerExpertData {

    /// <summary>
    /// Unpacks the reply of an Accepted call and returns its first record cast to ModelMyExpert;
    /// any other status gives null.
    /// </summary>
    public static async Task<ModelMyExpert> MyExpertGet() {

      string url = ApiHelper.UrlAdmin + "MyExpertGet.jaxis";
      Parameters transportParam = new Parameters("&");
      ApiHelper.AddBaseParameters(transportParam, true);
      string body = transportParam.GetParameters();
      TalkerAsync tk = new TalkerAsync();
      Task<TalkerAsyncResult> taskTalker = tk.Post(url, body, string.Empty, string.Empty, "application/x-www-form-urlencoded");
      TalkerAsyncResult transport = await taskTalker;

      // Only 202 Accepted leads to unpacking; the "as" cast below also yields null if the record
      // is of another type.
      if (transport.Status == HttpStatusCode.Accepted) {
        Table<ModelMyExpert> tabInstance = new Table<ModelMyExpert>();
        tabInstance.UnPackData(transport.Message);
        return tabInstance.Records[0] as ModelMyExpert;
      }
      return null;
    }


    /// <summary>
    /// Sends all eighteen profile values in one request and returns the HTTP status unchanged, so
    /// the caller must compare it with Accepted.
    /// </summary>
    public static async Task<HttpStatusCode> MyExpertEdit(DateTime experienceBeginDate, string degree, string education, string workPlace, string workList, string skill, string sertificateSpeciality, string medicalCategory, string residency, string postgraduateStudies, string doctorate, string academicTitle, string refresherCourses, string refresherCoursesAbroad, string professionalAssociations, string publications, string languages, string mediaWork) {

      string url = ApiHelper.UrlAdmin + "MyExpertEdit.jaxis";
      Parameters transportParam = new Parameters("&");
      ApiHelper.AddBaseParameters(transportParam, true);
      // The date is encoded by DateEncoder as a day-first timestamp string; every other value is
      // passed as given.
      transportParam.Add("ExperienceBeginDate", DateEncoder.EncodeTimeStamp(experienceBeginDate, DateEncoder.Filling.DayFirst));
      transportParam.Add("Degree", degree);
      transportParam.Add("Education", education);
      transportParam.Add("WorkPlace", workPlace);
      transportParam.Add("WorkList", workList);
      transportParam.Add("Skill", skill);
      transportParam.Add("SertificateSpeciality", sertificateSpeciality);
      transportParam.Add("MedicalCategory", medicalCategory);
      transportParam.Add("Residency", residency);
      transportParam.Add("PostgraduateStudies", postgraduateStudies);
      transportParam.Add("Doctorate", doctorate);
      transportParam.Add("AcademicTitle", academicTitle);
      transportParam.Add("RefresherCourses", refresherCourses);
      transportParam.Add("RefresherCoursesAbroad", refresherCoursesAbroad);
      transportParam.Add("ProfessionalAssociations", professionalAssociations);
      transportParam.Add("Publications", publications);
      transportParam.Add("Languages", languages);
      transportParam.Add("MediaWork", mediaWork);
      string body = transportParam.GetParameters();
      TalkerAsync tk = new TalkerAsync();
      Task<TalkerAsyncResult> taskTalker = tk.Post(url, body, string.Empty, string.Empty, "application/x-www-form-urlencoded");
      TalkerAsyncResult transport = await taskTalker;
      // No message text is read here, even when the status is not Accepted.
      return transport.Status;

    }
  }
}
