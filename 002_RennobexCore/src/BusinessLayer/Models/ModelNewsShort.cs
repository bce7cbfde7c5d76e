/*
 * Short news record that ManagerListNews fills through SetValue with NewsShortFieldsType codes and
 * then converts into typed items. Each property carries a Field attribute with the same code that
 * LoadNews writes under.
 */
using NorreRia.Transport;
using NorreRia.Conversion;
namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelNewsShort : Record
    {
        public ModelNewsShort() : base(typeof(ModelNewsShort)) { }
        public ModelNewsShort(Record columns) : base(typeof(ModelNewsShort), columns) { }

        [Field((ushort)NewsShortFieldsType.Title, HumanFormatType.NoFormat)]
        public string Title { get; set; }

        [Field((ushort)NewsShortFieldsType.ImageUrl, HumanFormatType.NoFormat)]
        public string ImageUrl { get; set; }

        [Field((ushort)NewsShortFieldsType.Date, HumanFormatType.NoFormat)]
        public string Date { get; set; }

        [Field((ushort)NewsShortFieldsType.Lead1, HumanFormatType.NoFormat)]
        public string LeadShort { get; set; }

        [Field((ushort)NewsShortFieldsType.Lead2, HumanFormatType.NoFormat)]
        public string LeadLong { get; set; }

        [Field((ushort)NewsShortFieldsType.SubTitle, HumanFormatType.NoFormat)]
        public string Subtitle { get; set; }

        [Field((ushort)NewsShortFieldsType.Paragraph1, HumanFormatType.NoFormat)]
        public string ParagraphOne { get; set; }

        /// <summary>
        /// ParagraphSecond is the one field LoadNews does not set.
        /// </summary>
        [Field((ushort)NewsShortFieldsType.Paragraph2, HumanFormatType.NoFormat)]
        public string ParagraphSecond { get; set; }

        [Field((ushort)NewsShortFieldsType.ReferenceToSite, HumanFormatType.NoFormat)]
        public string  ReferenceToSite { get; set; }
    }
}
