/*
 * Record model holding a single indexed string field, the client image identifier; both
 * constructors pass their own type to Record, with no columns or with given columns.
 */
using NorreRia.Conversion;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelClientImage : Record
    {
        [Field(0, HumanFormatType.Raw)]
        public string ClientImageGuid { get; set; }

        /// <summary>
        /// Alias of ClientImageGuid with no storage of its own.
        /// </summary>
        public string ImageGuid
        {
            get { return ClientImageGuid; }
            set { ClientImageGuid = value; }
        }

        public ModelClientImage() :
            base(typeof(ModelClientImage), null)
        {
        }

        public ModelClientImage(Record columns) :
            base(typeof(ModelClientImage), columns)
        {
        }

    }
}
