/*
 * Fetches one expert's record from the ExpertGet.jaxis endpoint and turns it into a list of titled
 * text entries. LoadData posts form-encoded parameters, stores the HTTP status, unpacks the
 * response into Data and takes its first record as ExpertDetails. For AllData it then runs
 * FillDetails, which rebuilds ItemsDetails from the record's text fields, from its clinics (after
 * awaiting the shared clinic load) and from its links. Results stay in the instance's properties,
 * so callers read them after the awaited call returns. ConvertToModelExpert is a separate static
 * copy into the shorter ModelExpert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Core.LocalizationConst;
using NorreRia.HTTP;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Managers
{
    public class ManagerExpertDetails
    {
        #region Nested Types

        /// <summary>
        /// Chooses whether LoadData also builds ItemsDetails (AllData) or only sets ExpertDetails
        /// (PersonInfoOnly).
        /// </summary>
        public enum ExpertDataLoadingType
        {
            AllData,
            PersonInfoOnly
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Holds the unpacked response of the last call that returned Accepted, and is replaced on
        /// each such call.
        /// </summary>
        public Table<ModelExpertDetails> Data { get; private set; }
        public HttpStatusCode Status { get; private set; }
        /// <summary>
        /// Assigned only when the status is not Accepted, so an Accepted call leaves any earlier
        /// value in place.
        /// </summary>
        public WebException Exception { get; private set; }
        public ModelExpertDetails ExpertDetails { get; private set; }
        /// <summary>
        /// Null until a load with AllData finds a record, and each such load replaces it with a new
        /// list.
        /// </summary>
        public List<ItemDetail> ItemsDetails { get; private set; }

        #endregion

        #region Methods

        public ManagerExpertDetails()
        {
        }

        /// <summary>
        /// Returns the response status. Only HttpStatusCode.Accepted counts as a successful load;
        /// any other status leaves Data, ExpertDetails and ItemsDetails as they were.
        /// </summary>
        public async Task<HttpStatusCode> LoadData(int expertId, ExpertDataLoadingType loadingType = ExpertDataLoadingType.AllData)
        {
            string URL = ApiHelper.Url + "ExpertGet.jaxis";
            var Params = new Parameters("&");
            ApiHelper.AddBaseParameters(Params, true);
            Params.Add("ExpertId", expertId);
            var ParamStr = Params.GetParameters();

            var Talker = new TalkerAsync();
            var Result = await Talker.Post(URL, ParamStr, string.Empty, string.Empty, "application/x-www-form-urlencoded");

            Status = Result.Status;
            if (Status == HttpStatusCode.Accepted)
            {
                Data = new Table<ModelExpertDetails>();
                Data.UnPackData(Result.Message);

                // An empty record set leaves ExpertDetails from any earlier load unchanged, and
                // FillDetails is not run.
                if (Data.Records.Any())
                {
                    switch (loadingType)
                    {
                        case ExpertDataLoadingType.AllData:
                            // Only the first record is used, even if the response holds several;
                            // the as-cast gives null for a record of another type, and FillDetails
                            // then does nothing.
                            ExpertDetails = Data.Records[0] as ModelExpertDetails;
                            await FillDetails();
                            break;
                        case ExpertDataLoadingType.PersonInfoOnly:
                            ExpertDetails = Data.Records[0] as ModelExpertDetails;
                            break;
                    }
                }
            }
            else
                Exception = Result.Exception;

            return Status;
        }

        /// <summary>
        /// Same request as LoadData, but ItemsDetails is not rebuilt.
        /// </summary>
        public async Task<HttpStatusCode> LoadDataOnly(int expertId)
        {
            return await LoadData(expertId, ExpertDataLoadingType.PersonInfoOnly);
        }

        /// <summary>
        /// Builds entries in a fixed order, and each text field is added only when it is non-empty,
        /// so missing fields produce no empty rows. It relies on LoadData having set ExpertDetails
        /// first.
        /// </summary>
        private async Task FillDetails()
        {
            if (ExpertDetails != null)
            {
                // A new list on each call keeps entries from an earlier expert out.
                // AddExpertDetailsWithTransfer writes into this list, so it must run after this
                // line.
                ItemsDetails = new List<ItemDetail>();

                if (!string.IsNullOrEmpty(ExpertDetails.SpecialityNames))
                    ItemsDetails.Add(new ItemDetail(LocalizationHelper.Instance.Specialization,
                        ExpertDetails.SpecialityNames));

                if (!string.IsNullOrEmpty(ExpertDetails.ExpertDegree))
                    ItemsDetails.Add(new ItemDetail(LocalizationHelper.Instance.ExpertDegree,
                        ExpertDetails.ExpertDegree));

                // Education and skill arrive as quoted items and are reformatted into bullet lines
                // instead of being added as raw text.
                AddExpertDetailsWithTransfer(LocalizationHelper.Instance.ExpertEducation, ExpertDetails.ExpertEducation);
                AddExpertDetailsWithTransfer(LocalizationHelper.Instance.ExpertSkill, ExpertDetails.ExpertSkill);

                if (!string.IsNullOrEmpty(ExpertDetails.ExpertSertificateSpeciality))
                    ItemsDetails.Add(new ItemDetail(LocalizationHelper.Instance.ExpertSertificateSpeciality,
                        ExpertDetails.ExpertSertificateSpeciality));

                if (!string.IsNullOrEmpty(ExpertDetails.ExpertMedicalCategory))
                    ItemsDetails.Add(new ItemDetail(LocalizationHelper.Instance.ExpertMedicalCategory,
                        ExpertDetails.ExpertMedicalCategory));

                if (!string.IsNullOrEmpty(ExpertDetails.ExpertResidency))
                    ItemsDetails.Add(new ItemDetail(LocalizationHelper.Instance.ExpertResidency,
                        ExpertDetails.ExpertResidency));

                if (!string.IsNullOrEmpty(ExpertDetails.ExpertPostgraduateStudies))
                    ItemsDetails.Add(new ItemDetail(LocalizationHelper.Instance.ExpertPostgraduateStudies,
                        ExpertDetails.ExpertPostgraduateStudies));

                if (!string.IsNullOrEmpty(ExpertDetails.ExpertDoctorate))
                    ItemsDetails.Add(new ItemDetail(LocalizationHelper.Instance.ExpertDoctorate,
                        ExpertDetails.ExpertDoctorate));

                if (!string.IsNullOrEmpty(ExpertDetails.ExpertAcademicTitle))
                    ItemsDetails.Add(new ItemDetail(LocalizationHelper.Instance.ExpertAcademicTitle,
                        ExpertDetails.ExpertAcademicTitle));

                if (!string.IsNullOrEmpty(ExpertDetails.Description))
                    ItemsDetails.Add(new ItemDetail(LocalizationHelper.Instance.AboutDoctor,
                        ExpertDetails.Description));

                AddExpertDetailsWithTransfer(LocalizationHelper.Instance.ExpertRefresherCourses,
                    ExpertDetails.ExpertRefresherCourses);
                AddExpertDetailsWithTransfer(LocalizationHelper.Instance.ExpertRefresherCoursesAbroad,
                    ExpertDetails.ExpertRefresherCoursesAbroad);

                if (!string.IsNullOrEmpty(ExpertDetails.ExpertProfessionalAssociations))
                    ItemsDetails.Add(new ItemDetail(LocalizationHelper.Instance.ExpertProfessionalAssociations,
                        ExpertDetails.ExpertProfessionalAssociations));

                if (!string.IsNullOrEmpty(ExpertDetails.ExpertPublications))
                    ItemsDetails.Add(new ItemDetail(LocalizationHelper.Instance.ExpertPublications,
                        ExpertDetails.ExpertPublications));

                if (!string.IsNullOrEmpty(ExpertDetails.ExpertLanguages))
                    ItemsDetails.Add(new ItemDetail(LocalizationHelper.Instance.ExpertLanguages,
                        ExpertDetails.ExpertLanguages));

                if (!string.IsNullOrEmpty(ExpertDetails.ExpertMediaWork))
                    ItemsDetails.Add(new ItemDetail(LocalizationHelper.Instance.ExpertMediaWork,
                        ExpertDetails.ExpertMediaWork));

                // Clinic section: a header entry, then one name entry per clinic with optional
                // working hours, followed by contacts.
                if (ExpertDetails.Clinics != null && ExpertDetails.Clinics.Records.Count > 0)
                {
                    var ListClinicsSpecialityIds = ApiHelper.ToListByType<ModelClinicSpecialityIds>(ExpertDetails.Clinics.Records);
                    if (ListClinicsSpecialityIds != null)
                    {
                        // The header has empty Information and marks the start of the clinic
                        // entries.
                        ItemsDetails.Add(new ItemDetail(LocalizationHelper.Instance.DoctorTakesPatientsInClinic, string.Empty));

                        // Awaited so that the shared ManagerClinic.ListModelClinics is read only
                        // after the load finishes.
                        await ApiHelper.LoadAllClinics();
                        if (ManagerClinic.ListModelClinics != null)
                        {
                            // Narrows the shared clinic list to clinics whose ClinicId appears
                            // among this expert's clinic records, so each name entry below can
                            // carry its full ModelClinics.
                            var listClinics = ManagerClinic.ListModelClinics.Where(x => ApiHelper.ToListByType<ModelClinicSpecialityIds>(ExpertDetails.Clinics.GetRecordList())
                                .Select(y => y.ClinicId).ToList().Contains(x.ClinicId)).ToList();

                            for (var i = 0; i < ListClinicsSpecialityIds.Count(); i++)
                            {
                                var clinicId = ListClinicsSpecialityIds[i].ClinicId;
                                // FirstOrDefault yields null when the shared list has no clinic
                                // with this id; the entry is still added, with a null ModelClinic.
                                ItemsDetails.Add(new ItemDetail(LocalizationHelper.Instance.ClinicName,
                                    ApiHelper.ToSingleClinicNameFull(ListClinicsSpecialityIds[i]),
                                    listClinics.FirstOrDefault(x => x.ClinicId == clinicId)));

                                // The hours entry follows its clinic's name entry and is skipped
                                // when the record has no ClinicWorkTime.
                                if (ListClinicsSpecialityIds[i].ClinicWorkTime != null)
                                {
                                    string workTime = string.Empty;
                                    var ListModelWorkTimes =
                                        ApiHelper.ConvertToClinicWorkTimeStringSingle(ListClinicsSpecialityIds[i]);
                                    // Joins the WorkTimeFull values with newlines and leaves no
                                    // trailing one; three values a, b and c give a\nb\nc.
                                    for (var w = 0; w < ListModelWorkTimes.Count; w++)
                                    {
                                        workTime += ListModelWorkTimes[w].WorkTimeFull;
                                        if (w != ListModelWorkTimes.Count - 1)
                                            workTime += "\n";
                                    }
                                    ItemsDetails.Add(new ItemDetail(LocalizationHelper.Instance.TimeOfWork, workTime));
                                }
                            }
                        }
                    }

                    // Runs even when the speciality list above is null, so contacts can appear
                    // without the header and clinic entries.
                    var ClinicContacts = ApiHelper.ToClinicContacts(ApiHelper.ToListByType<ModelClinicSpecialityIds>(ExpertDetails.Clinics.GetRecordList()));
                    if (!string.IsNullOrEmpty(ClinicContacts))
                        ItemsDetails.Add(new ItemDetail(LocalizationHelper.Instance.Contacts,
                            ClinicContacts));
                }

                // The links title gets a colon appended, unlike the titles of the other entries.
                if (ExpertDetails.Links != null &&
                    ExpertDetails.Links.Records.Count != 0)
                    ItemsDetails.Add(new ItemDetail(LocalizationHelper.Instance.Links + ":",
                        ApiHelper.ToLinkNames(ExpertDetails.Links)));
            }
        }

        /// <summary>
        /// Extracts every double-quoted substring of the value and puts each one on its own
        /// bulleted line, with all quote characters removed. For the value "A", "B" the matches are
        /// "A" and "B", and the text becomes "• A", then "• A", a newline and "• B". A non-empty
        /// value with no quoted parts still adds an entry with empty Information.
        /// </summary>
        private void AddExpertDetailsWithTransfer(string ExpertDetailsName, string ExpertDetailsValue)
        {
            if (!string.IsNullOrEmpty(ExpertDetailsValue))
            {
                var s = new List<string>();

                string tempText = string.Empty;
                int i = 0;
                const string itemPointer = "•";

                string pattern = "\"([^\"]*)\"";

                foreach (Match match in Regex.Matches(ExpertDetailsValue, pattern))
                {
                    // A newline goes only between items, so the result has no leading or trailing
                    // newline.
                    if (!string.IsNullOrEmpty(tempText))
                    {
                        tempText += "\n";
                    }
                    s.Add(itemPointer + " " + match.ToString());
                    tempText += s[i];                    
                    // Removes the quotes kept by the match; it runs on the whole accumulated text,
                    // so every quote in it is removed, not only those of the new item.
                    tempText = tempText.Replace("\"", string.Empty);
                    i++;
                }

                ItemsDetails.Add(new ItemDetail(ExpertDetailsName, tempText));
            }
        }

        /// <summary>
        /// Throws ArgumentNullException for null input. Otherwise it copies the summary fields into
        /// a new ModelExpert and clones Clinics with Clone(false), keeping null when there are no
        /// clinics.
        /// </summary>
        public static ModelExpert ConvertToModelExpert(ModelExpertDetails modelExpertDetails)
        {
            if (modelExpertDetails == null) throw new ArgumentNullException("modelExpertDetails");

            return new ModelExpert
            {
                ExpertId = modelExpertDetails.ExpertId,
                ExpertFirstName = modelExpertDetails.ExpertFirstName,
                ExpertLastName = modelExpertDetails.ExpertLastName,
                ExpertMiddleName = modelExpertDetails.ExpertMiddleName,
                ExpertExperience = modelExpertDetails.ExpertExperience,
                ExpertRating = modelExpertDetails.ExpertRating,
                ExpertResponsesCount = modelExpertDetails.ExpertResponsesCount,
                ExpertMinCost = modelExpertDetails.ExpertMinCost,
                ExpertImageUrl = modelExpertDetails.ExpertImageUrl,
                ExpertWebName = modelExpertDetails.ExpertWebName,
                Clinics = modelExpertDetails.Clinics != null ? modelExpertDetails.Clinics.Clone(false) : null
            };
        }

        #endregion
    }
}
