/*
 * Service entry with an id and a name. ToString returns the name, so lists of services display it
 * directly.
 */
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models.Meta {
    public class ModelListService : Record {
        public ModelListService() : base(typeof(ModelListService)) { }
        public ModelListService(Record columns) : base(typeof(ModelListService), columns) { }

        [Field(0)]
        public int ServiceId { get; set; }

        [Field(1)]
        public string? ServiceName { get; set; }

        public override string ToString() => string.Format(ServiceName);
    }
}
