/*
 * Holds the full profile of one expert in Record fields 0 to 33. These cover names, experience,
 * degree, education, work history, qualifications, publications, languages, description, cost,
 * favorite flag, status, and nested tables of links, clinics and specialities. Name joins the
 * last, first and middle names, and Experience formats ExpertExperience through
 * LocalizationHelper.Instance.ExperienceFormat. SpecialityNames builds and caches text from the
 * Specialities table exactly as ModelExpert does. Unlike ModelExpert, it has no Price or
 * ResponsesCount text, no agents or potentials table, and no constructor from a schedule record.
 */
using Rennobex.Core.BusinessLayer.Contracts;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Core.LocalizationConst;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelExpertDetails : Record, IBusinessEntity
    {
        /// <summary>
        /// Cache for SpecialityNames, filled lazily on a read made while Specialities has records.
        /// </summary>
        private string specilityNames = null;

        public ModelExpertDetails()
            : base(typeof(ModelExpertDetails))
        {
        }

        public ModelExpertDetails(Record columns)
            : base(typeof(ModelExpertDetails), columns)
        {
        }

        public int Id
        {
            get { return ExpertId; }
            set { ExpertId = value; }
        }

        /// <summary>
        /// Always three parts separated by single spaces: null parts become empty strings, so a
        /// missing middle name leaves a trailing space.
        /// </summary>
        public string Name
        {
            get { return ExpertLastName + " " + ExpertFirstName + " " + ExpertMiddleName; }
        }

        public string Experience
        {
            get
            {
                // ExpertExperience is the only argument, at index 0, so ExperienceFormat must
                // refer only to placeholder 0; a placeholder such as 1 makes string.Format throw
                // FormatException.
                return string.Format(LocalizationHelper.Instance.ExperienceFormat, ExpertExperience);
            }
        }

        [Field(0)]
        public int ExpertId { get; set; }
        [Field(1)]
        public string ExpertFirstName { get; set; }
        [Field(2)]
        public string ExpertLastName { get; set; }
        [Field(3)]
        public string ExpertMiddleName { get; set; }
        [Field(4)]
        public int ExpertExperience { get; set; }
        [Field(5)]
        public string ExpertDegree { get; set; }
        [Field(6)]
        public string ExpertEducation { get; set; }
        [Field(7)]
        public string ExpertImageUrl { get; set; }
        [Field(8)]
        public float ExpertRating { get; set; }
        [Field(9)]
        public int ExpertResponsesCount { get; set; }
        [Field(10)]
        public string ExpertWorkPlace { get; set; }
        [Field(11)]
        public string ExpertWorkList { get; set; }
        [Field(12)]
        public string ExpertSkill { get; set; }
        [Field(13)]
        public string ExpertSertificateSpeciality { get; set; }
        [Field(14)]
        public string ExpertMedicalCategory { get; set; }
        [Field(15)]
        public string ExpertResidency { get; set; }
        [Field(16)]
        public string ExpertPostgraduateStudies { get; set; }
        [Field(17)]
        public string ExpertDoctorate { get; set; }
        [Field(18)]
        public string ExpertAcademicTitle { get; set; }
        [Field(19)]
        public string ExpertRefresherCourses { get; set; }
        [Field(20)]
        public string ExpertRefresherCoursesAbroad { get; set; }
        [Field(21)]
        public string ExpertProfessionalAssociations { get; set; }
        [Field(22)]
        public string ExpertPublications { get; set; }
        [Field(23)]
        public string ExpertLanguages { get; set; }
        [Field(24)]
        public string ExpertMediaWork { get; set; }
        [Field(25)]
        public string Description { get; set; }
        [Field(26)]
        public string ExpertWebName { get; set; }
        /// <summary>
        /// Minimum cost is held as a float but, unlike in ModelExpert, is not turned into a price
        /// string in this class.
        /// </summary>
        [Field(27)]
        public float ExpertMinCost { get; set; }
        [Field(28)]
        public int InFavorites { get; set; }
        [Field(29)]
        public string StatusCode { get; set; }
        [Field(30)]
        public string StatusName { get; set; }
        [Field(31)]
        public Table<ModelLink> Links { get; set; }
        /// <summary>
        /// Same nested clinic type as ModelExpert.Clinics, with each row carrying its own work time
        /// table.
        /// </summary>
        [Field(32)]
        public Table<ModelClinicSpecialityIds> Clinics { get; set; }
        [Field(33)]
        public Table<ModelSpecialitiesDoctor> Specialities { get; set; }

        /// <summary>
        /// Returns null while Specialities is null or has no records. An empty computed string is
        /// recomputed on each read, while a non-empty one is kept even if Specialities is replaced
        /// later.
        /// </summary>
        public string SpecialityNames
        {
            get
            {
                if (string.IsNullOrEmpty(specilityNames))
                {
                    if (Specialities != null && Specialities.Records.Count > 0)
                        specilityNames = Specialities.ToDoctorSpecialityNames();
                }

                return specilityNames;
            }
        }
    }
}
