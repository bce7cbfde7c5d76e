/*
 * A one-field Record holding a link string, bound through its Field attribute to the
 * LinkFieldsType.Link code.
 */
using NorreRia.Transport;
using NorreRia.Conversion;
namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelLink : Record
    {
        public ModelLink() : base(typeof(ModelLink)) { }
        public ModelLink(Record columns) : base(typeof(ModelLink), columns) { }

        [Field((ushort)LinkFieldsType.Link, HumanFormatType.NoFormat)]
        public string Link { get; set; }
    }
}
