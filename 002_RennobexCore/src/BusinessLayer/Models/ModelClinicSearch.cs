/*
 * Describes one clinic in search results as a Record. Each property is bound through a Field
 * attribute to a ClinicFieldsType code, with no human formatting. Scalar fields cover identity,
 * text, coordinates, counters and rating, while Urls and ClinicWorkTime hold nested tables of URL
 * and work-time records. Unlike the country and service models, it does not implement
 * IBusinessEntityFiltered.
 */
using System;
using System.Linq;
using NorreRia.Transport;
using NorreRia.Conversion;
using Rennobex.Core.BusinessLayer.Contracts;
namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelClinicSearch : Record
    {
        public ModelClinicSearch() : base(typeof(ModelClinicSearch)) { }
        /// <summary>
        /// The second constructor forwards an existing Record to the base together with this type.
        /// </summary>
        public ModelClinicSearch(Record columns) : base(typeof(ModelClinicSearch), columns) { }


        [Field((ushort)ClinicFieldsType.ClinicId, HumanFormatType.NoFormat)]
        public int ClinicId { get; set; }

        [Field((ushort)ClinicFieldsType.ClinicName, HumanFormatType.NoFormat)]
        public string ClinicName { get; set; }

        [Field((ushort)ClinicFieldsType.ClinicDescription, HumanFormatType.NoFormat)]
        public string ClinicDescription { get; set; }

        [Field((ushort)ClinicFieldsType.ClinicContact, HumanFormatType.NoFormat)]
        public string ClinicContact { get; set; }

        /// <summary>
        /// Coordinates are float, unlike the double used for ClinicRating.
        /// </summary>
        [Field((ushort)ClinicFieldsType.ClinicLongitude, HumanFormatType.NoFormat)]
        public float ClinicLongitude { get; set; }

        [Field((ushort)ClinicFieldsType.ClinicLatitude, HumanFormatType.NoFormat)]
        public float ClinicLatitude { get; set; }

        [Field((ushort)ClinicFieldsType.ClinicAddress, HumanFormatType.NoFormat)]
        public string ClinicAddress { get; set; }

        [Field((ushort)ClinicFieldsType.LocationId, HumanFormatType.NoFormat)]
        public int LocationId { get; set; }

        [Field((ushort)ClinicFieldsType.ClinicImageUrl, HumanFormatType.NoFormat)]
        public string ClinicImageUrl { get; set; }

        [Field((ushort)ClinicFieldsType.ClinicImageMinUrl, HumanFormatType.NoFormat)]
        public string ClinicImageMinUrl { get; set; }

        [Field((ushort)ClinicFieldsType.ExpertsCount, HumanFormatType.NoFormat)]
        public int ExpertsCount { get; set; }

        [Field((ushort)ClinicFieldsType.ClinicWebName, HumanFormatType.NoFormat)]
        public string ClinicWebName { get; set; }

        [Field((ushort)ClinicFieldsType.LocationName, HumanFormatType.NoFormat)]
        public string LocationName { get; set; }

        [Field((ushort)ClinicFieldsType.ClinicRating, HumanFormatType.NoFormat)]
        public double ClinicRating { get; set; }

        [Field((ushort)ClinicFieldsType.ResponsesCount, HumanFormatType.NoFormat)]
        public int ResponsesCount { get; set; }

        /// <summary>
        /// InFavorites is an int, not a bool.
        /// </summary>
        [Field((ushort)ClinicFieldsType.InFavorites, HumanFormatType.NoFormat)]
        public int InFavorites { get; set; }

        /// <summary>
        /// Count is the only 64-bit field in this record.
        /// </summary>
        [Field((ushort)ClinicFieldsType.Count, HumanFormatType.NoFormat)]
        public Int64 Count { get; set; }

        /// <summary>
        /// Urls and ClinicWorkTime each hold a whole table in one field, with ModelUrl or
        /// ModelClinicWorkTime records as rows.
        /// </summary>
        [Field((ushort)ClinicFieldsType.Urls, HumanFormatType.NoFormat)]
        public Table<ModelUrl> Urls { get; set; }

        [Field((ushort)ClinicFieldsType.ClinicCategory, HumanFormatType.NoFormat)]
        public string  ClinicCategory { get; set; }

        [Field((ushort)ClinicFieldsType.ClinicWorkTime, HumanFormatType.NoFormat)]
        public Table<ModelClinicWorkTime> ClinicWorkTime { get; set; }
    }
}
