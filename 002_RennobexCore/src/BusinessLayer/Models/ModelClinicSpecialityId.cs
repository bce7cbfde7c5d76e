/*
 * Describes a clinic as nested inside an expert record. It holds the clinic's id, web name, name,
 * coordinates, phone, category and, in Field 7, a nested table of work time rows.
 */
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelClinicSpecialityIds : Record
    {
        public ModelClinicSpecialityIds()
            : base(typeof(ModelClinicSpecialityIds))
        {
        }

        public ModelClinicSpecialityIds(Record columns)
            : base(typeof(ModelClinicSpecialityIds), columns)
        {
        }
        [Field(0)]
        public int ClinicId { get; set; }
        [Field(1)]
        public string ClinicWebName { get; set; }
        [Field(2)]
        public string ClinicName { get; set; }
        /// <summary>
        /// Coordinates here are decimal, whereas ModelClinics and ModelClinicDetails hold them as
        /// float, so copying between them needs an explicit cast.
        /// </summary>
        [Field(3)]
        public decimal ClinicLongitude { get; set; }
        [Field(4)]
        public decimal ClinicLatitude { get; set; }
        [Field(5)]
        public string PhoneNumber { get; set; }
        [Field(6)]
        public string ClinicCategory { get; set; }
        [Field(7)]
        public Table<ModelClinicWorkTime> ClinicWorkTime { get; set; }
    }
}
