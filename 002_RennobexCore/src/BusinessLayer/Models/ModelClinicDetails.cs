/*
 * Holds the detail fields of one clinic as a Record subclass whose properties carry Field indexes
 * 0 to 17. It covers name, image, rating and response count, location, address, contact,
 * coordinates, description, brand, work time, web name, favorite flag and category. Both
 * constructors pass the concrete type to the Record base, and the second also hands over an
 * existing Record of columns.
 */
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelClinicDetails : Record
    {
        public ModelClinicDetails()
            : base(typeof(ModelClinicDetails))
        {
        }

        public ModelClinicDetails(Record columns)
            : base(typeof(ModelClinicDetails), columns)
        {
        }

        [Field(0)]
        public int ClinicId { get; set; }
        [Field(1)]
        public string ClinicName { get; set; }
        [Field(2)]
        public string ClinicImageUrl { get; set; }
        /// <summary>
        /// The rating here is a float average, while ModelClinicReview keeps each single review's
        /// rating as an int.
        /// </summary>
        [Field(3)]
        public float ClinicRating { get; set; }
        [Field(4)]
        public int ClinicResponsesCount { get; set; }
        [Field(5)]
        public int LocationId { get; set; }
        [Field(6)]
        public string LocationName { get; set; }
        [Field(7)]
        public string ClinicAddress { get; set; }
        [Field(8)]
        public string ClinicContact { get; set; }
        [Field(9)]
        public float ClinicLongitude { get; set; }
        [Field(10)]
        public float ClinicLatitude { get; set; }
        [Field(11)]
        public string ClinicDescription { get; set; }
        [Field(12)]
        public string BrandName { get; set; }
        [Field(13)]
        public int BrandId { get; set; }
        [Field(14)]
        public string ClinicWorkTime { get; set; }
        [Field(15)]
        public string ClinicWebName { get; set; }
        /// <summary>
        /// InFavorites is stored as an int rather than a bool, and nothing in this class limits its
        /// values.
        /// </summary>
        [Field(16)]
        public int InFavorites { get; set; }
        [Field(17)]
        public string CategoryName { get; set; }
    }
}
