/*
 * Holds one expert as a Record with fields 0 to 18, including nested tables of links, clinics,
 * agents, specialities and potentials, and exposes display strings built from those fields. Price,
 * Experience and ResponsesCount format numbers through LocalizationHelper.Instance format strings.
 * SpecialityNames turns the Specialities table into text once and then caches it. An extra
 * constructor builds an expert from a ModelScheduleDetailed by copying its identity, rating, image
 * and web name.
 */
using Rennobex.Core.BusinessLayer.Contracts;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Core.LocalizationConst;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelExpert : Record, IBusinessEntity
    {
        /// <summary>
        /// Cache for SpecialityNames; it stays null until the property is read while Specialities
        /// holds at least one record.
        /// </summary>
        private string specilityNames = null;

        public ModelExpert()
            : base(typeof(ModelExpert))
        {
        }

        public ModelExpert(Record columns)
            : base(typeof(ModelExpert), columns)
        {
        }

        /// <summary>
        /// Passes null columns to the base and copies only seven values. Experience, cost, counts,
        /// status and every nested table keep their defaults of 0 or null, so Price formats a zero
        /// cost and SpecialityNames returns null.
        /// </summary>
        public ModelExpert(ModelScheduleDetailed modelDetailed)
            : base(typeof(ModelExpert), null)
        {
            ExpertId = modelDetailed.ExpertId;
            ExpertFirstName = modelDetailed.ExpertFirstName;
            ExpertLastName = modelDetailed.ExpertLastName;
            ExpertMiddleName = modelDetailed.ExpertMiddleName;
            ExpertRating = modelDetailed.ExpertRating;
            ExpertImageUrl = modelDetailed.ExpertImageUrl;
            ExpertWebName = modelDetailed.ExpertWebName;
        }

        public int Id
        {
            get { return ExpertId; }
            set { ExpertId = value; }
        }

        /// <summary>
        /// Last name, then first name, joined by one space; a null part becomes an empty string, so
        /// a missing first name leaves a trailing space.
        /// </summary>
        public string Name
        {
            get { return ExpertLastName + " " + ExpertFirstName; }
        }

        /// <summary>
        /// Always yields three parts with two spaces, so a missing middle name leaves a trailing
        /// space.
        /// </summary>
        public string NameFull
        {
            get { return ExpertLastName + " " + ExpertFirstName + " " + ExpertMiddleName; }
        }

        /// <summary>
        /// ExpertMinCost is passed as format argument 0 of RubFormat, so any numeric format
        /// specifier written in that string controls how the cost is shown.
        /// </summary>
        public string Price
        {
            get
            {
                return string.Format(LocalizationHelper.Instance.RubFormat, ExpertMinCost);
            }
        }

        public string Experience
        {
            get
            {
                return string.Format(LocalizationHelper.Instance.ExperienceFormat, ExpertExperience);
            }
        }

        /// <summary>
        /// ExpertResponsesCount is the number inserted, as argument 0, into the ResponsesCount
        /// format string.
        /// </summary>
        public string ResponsesCount
        {
            get
            {
                return string.Format(LocalizationHelper.Instance.ResponsesCount, ExpertResponsesCount);
            }
        }

        /// <summary>
        /// Has no Field attribute, so it is set separately from the mapped fields and is null until
        /// then.
        /// </summary>
        public string ExpertBigImageUrl { get; set; }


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
        public float ExpertRating { get; set; }
        [Field(6)]
        public int ExpertResponsesCount { get; set; }
        [Field(7)]
        public float ExpertMinCost { get; set; }
        [Field(8)]
        public string ExpertImageUrl { get; set; }
        [Field(9)]
        public int Count { get; set; }
        [Field(10)]
        public string ExpertWebName { get; set; }
        [Field(11)]
        public int InFavorites { get; set; }
        [Field(12)]
        public string StatusCode { get; set; }
        [Field(13)]
        public string StatusName { get; set; }
        [Field(14)]
        public Table<ModelLink> Links { get; set; }
        [Field(15)]
        public Table<ModelClinicSpecialityIds> Clinics { get; set; }
        [Field(16)]
        public Table<ModelAgent> Agents { get; set; }
        [Field(17)]
        public Table<ModelSpecialitiesDoctor> Specialities { get; set; }
        [Field(18)]
        public Table<ModelPotential> Potentials { get; set; }

        /// <summary>
        /// A plain flag with no Field attribute; nothing in this class sets or reads it.
        /// </summary>
        public bool DoctorFavoriteStateWasChanged { get;set; }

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
