/*
 * Detailed news record whose properties map to field codes. Title, image URL and date use
 * NewsShortFieldsType, and the rest use literal numbers.
 */
using System;
using NorreRia.Transport;
using NorreRia.Conversion;
namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelNewsDetailed : Record
    {
        public ModelNewsDetailed() : base(typeof(ModelNewsDetailed)) { }
        public ModelNewsDetailed(Record columns) : base(typeof(ModelNewsDetailed), columns) { }

        [Field((UInt16)NewsShortFieldsType.Title, HumanFormatType.NoFormat)]
        public string Title { get; set; }

        [Field((UInt16)NewsShortFieldsType.ImageUrl, HumanFormatType.NoFormat)]
        public string ImageUrl { get; set; }

        [Field((UInt16)NewsShortFieldsType.Date, HumanFormatType.NoFormat)]
        public string Date { get; set; }

        /// <summary>
        /// LeadLong, Subtitle and both paragraphs use plain numeric codes, so they do not follow
        /// any renumbering of the enum.
        /// </summary>
        [Field(3, HumanFormatType.NoFormat)]
        public string LeadLong { get; set; }

        [Field(4, HumanFormatType.NoFormat)]
        public string Subtitle { get; set; }

        [Field(5, HumanFormatType.NoFormat)]
        public string ParagraphOne { get; set; }

        [Field(6, HumanFormatType.NoFormat)]
        public string ParagraphSecond { get; set; }
    }
}
