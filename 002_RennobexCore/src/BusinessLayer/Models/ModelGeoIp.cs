/*
 * Holds one geo-location reply: a country code, coordinates, and the matched location's id and
 * name at Field positions 0 to 4.
 */
using NorreRia.Conversion;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelGeoIp : Record
    {
        public ModelGeoIp()
            : base(typeof(ModelGeoIp))
        {
        }

        public ModelGeoIp(Record columns)
            : base(typeof(ModelGeoIp), columns)
        {
        }

        /// <summary>
        /// This third constructor takes an explicit type, so a derived class can pass its own type
        /// to the base along with the columns.
        /// </summary>
        public ModelGeoIp(System.Type type, Record columns)
            : base(type, columns)
        {
        }

        [Field(0, HumanFormatType.Unspecified)]
        public string CountryCode { get; set; }

        [Field(1, HumanFormatType.Unspecified)]
        public float Longitude { get; set; }

        [Field(2, HumanFormatType.Unspecified)]
        public float Latitude { get; set; }

        [Field(3, HumanFormatType.Unspecified)]
        public int LocationId { get; set; }

        [Field(4, HumanFormatType.Unspecified)]
        public string LocationName { get; set; }


    }
}
