/*
 * Describes one city location, read from Record fields 0 to 10. It holds the location id, the
 * localized and English names, coordinates, postal code and region, plus the country id, names and
 * code.
 */
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelLocationCity : Record
    {
        public ModelLocationCity()
            : base(typeof(ModelLocationCity))
        {
        }

        public ModelLocationCity(Record columns)
            : base(typeof(ModelLocationCity), columns)
        {
        }

        [Field(0)]
        public int LocationId { get; set; }
        [Field(1)]
        public string LocationName { get; set; }
        [Field(2)]
        public float LocationLongitude { get; set; }
        [Field(3)]
        public float LocationLatitude { get; set; }
        [Field(4)]
        public string NameEn { get; set; }
        [Field(5)]
        public string PostalCode { get; set; }
        [Field(6)]
        public string Region { get; set; }
        /// <summary>
        /// CountryId is a short, unlike the int ids used elsewhere in these models.
        /// </summary>
        [Field(7)]
        public short CountryId { get; set; }
        [Field(8)]
        public string CountryName { get; set; }
        [Field(9)]
        public string CountryNameEn { get; set; }
        [Field(10)]
        public string CountryCode { get; set; }

        /// <summary>
        /// Returns only LocationName, so anything that calls ToString shows the city name, or null
        /// when it is unset.
        /// </summary>
        public override string ToString()
        {
            return LocationName;
        }
    }
}
