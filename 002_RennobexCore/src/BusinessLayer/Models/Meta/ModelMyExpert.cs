/*
 * Record type for an expert's profile, binding reply columns to properties by the index given in
 * each Field attribute, 0 through 19. The parameterless constructor passes null columns to Record,
 * and the other passes the Record that describes the columns. Every value is a string except the
 * id, which is an int, and the experience start date, which is a DateTime. Each index must match
 * the column order in the reply, since moving an index shifts data into the wrong property. Unlike
 * the other models here, this type does not override ToString.
 */
using System;
using Rennobex.Core.LocalizationConst;
using NorreRia.Conversion;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models.Meta
{
    public class ModelMyExpert : Record
    {
        public ModelMyExpert()
            : base(typeof(ModelMyExpert), null)
        { }

        public ModelMyExpert(Record columns)
            : base(typeof(ModelMyExpert), columns)
        { }

        /// <summary>
        /// Column 0 holds the expert's numeric id.
        /// </summary>
        [Field(0, default(HumanFormatType))]
        public int ExpertId { get; set; }

        /// <summary>
        /// Column 1 is read as a DateTime, the only date column in this record.
        /// </summary>
        [Field(1, default(HumanFormatType))]
        public DateTime ExperienceBeginDate { get; set; }

        [Field(2, default(HumanFormatType))]
        public string Degree { get; set; }

        [Field(3, default(HumanFormatType))]
        public string Education { get; set; }

        [Field(4, default(HumanFormatType))]
        public string WorkPlace { get; set; }

        [Field(5, default(HumanFormatType))]
        public string WorkList { get; set; }

        [Field(6, default(HumanFormatType))]
        public string Skill { get; set; }

        [Field(7, default(HumanFormatType))]
        public string SertificateSpeciality { get; set; }

        [Field(8, default(HumanFormatType))]
        public string MedicalCategory { get; set; }

        [Field(9, default(HumanFormatType))]
        public string Residency { get; set; }

        [Field(10, default(HumanFormatType))]
        public string PostgraduateStudies { get; set; }

        [Field(11, default(HumanFormatType))]
        public string Doctorate { get; set; }

        [Field(12, default(HumanFormatType))]
        public string AcademicTitle { get; set; }

        [Field(13, default(HumanFormatType))]
        public string RefresherCourses { get; set; }

        [Field(14, default(HumanFormatType))]
        public string RefresherCoursesAbroad { get; set; }

        [Field(15, default(HumanFormatType))]
        public string ProfessionalAssociations { get; set; }

        [Field(16, default(HumanFormatType))]
        public string Publications { get; set; }

        [Field(17, default(HumanFormatType))]
        public string Languages { get; set; }

        [Field(18, default(HumanFormatType))]
        public string MediaWork { get; set; }

        /// <summary>
        /// Column 19 is the highest index in this record.
        /// </summary>
        [Field(19, default(HumanFormatType))]
        public string Webname{ get; set; }
    }
}
