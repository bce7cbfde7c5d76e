/*
 * Maps one favorites row describing an expert from the transport table format. Each Field
 * attribute gives a property's column position, from 0 to 12. Display properties are built from
 * those fields on each read: Id aliases ExpertId, Name and NameFull join the name parts, and
 * Price, Experience and ResponsesCount fill localization format strings. ExpertBigImageUrl has no
 * Field index, so it is not among the numbered columns.
 */
using NorreRia.Conversion;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelListFavorites : Record
    {
        /// <summary>
        /// Both constructors pass this type to Record; the second also passes a columns record,
        /// where the first passes null.
        /// </summary>
        public ModelListFavorites() : base(typeof(ModelListFavorites), null) { }

        public ModelListFavorites(Record columns) : base(typeof(ModelListFavorites), columns) { }

        /// <summary>
        /// Reading or writing Id goes straight to ExpertId, so the two never differ.
        /// </summary>
        public int Id
        {
            get { return ExpertId; }
            set { ExpertId = value; }
        }

        public string Name
        {
            // Last name, then first name, joined by a space; a null part concatenates as empty,
            // which leaves the space in place.
            get { return ExpertLastName + " " + ExpertFirstName; }
        }

        public string NameFull
        {
            get { return ExpertLastName + " " + ExpertFirstName + " " + ExpertMiddleName; }
        }

        public string Price
        {
            // ExpertMinCost is passed as a float to the localized RubFormat string, so that string
            // controls rounding and the currency symbol.
            get { return string.Format(LocalizationConst.LocalizationHelper.Instance.RubFormat, ExpertMinCost); }
        }

        public string Experience
        {
            get { return string.Format(LocalizationConst.LocalizationHelper.Instance.ExperienceFormat, ExpertExperience); }
        }

        public string ResponsesCount
        {
            get { return string.Format(LocalizationConst.LocalizationHelper.Instance.ResponsesCount, ExpertResponsesCount); }
        }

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
        /// <summary>
        /// Column 12 holds a nested table of clinic records rather than a scalar value.
        /// </summary>
        [Field(12)]
        public Table<ModelClinicSpecialityIds> Clinics { get; set; }
    }
}
