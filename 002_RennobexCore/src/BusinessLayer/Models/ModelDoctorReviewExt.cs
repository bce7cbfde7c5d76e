/*
 * Describes one review record unpacked from the review list response, with time, rating source,
 * text, author and source link.
 */
namespace Rennobex.Core.BusinessLayer.Models
{
    using System;
    using NorreRia.Transport;
    using NorreRia.Conversion;

    using Rennobex.Core.BusinessLayer.Contracts;

    public class ModelDoctorReviewExt : Record, IReviewItemExt
    {
        public ModelDoctorReviewExt() : base(typeof(ModelDoctorReviewExt)) { }
        public ModelDoctorReviewExt(Record columns) : base(typeof(ModelDoctorReviewExt), columns) { }

        /// <summary>
        /// Each property carries a distinct Field index, 0 to 4, in declaration order.
        /// </summary>
        [Field(0, HumanFormatType.None)]
        public DateTime MessageTime { get; set; }

        [Field(1, HumanFormatType.None)]
        public string RateSource { get; set; }

        [Field(2, HumanFormatType.None)]
        public string Body { get; set; }

        [Field(3, HumanFormatType.None)]
        public string Author { get; set; }

        [Field(4, HumanFormatType.None)]
        public string SourceUrl { get; set; }
    }
}
