/*
 * Role record holding an id, a name and a description, numbered 0 to 2 by Field attributes in
 * declaration order.
 */
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models.Meta {
    public class ModelMetaRole : Record {
        public ModelMetaRole() : base(typeof(ModelMetaRole)) {}
        public ModelMetaRole(Record columns) : base(typeof(ModelMetaRole), columns) {}
        [Field(0)]
        public int RoleId { get; set; }
        
        [Field(1)]
        public string? RoleName { get; set; }
        
        [Field(2)]
        public string? RoleDescription { get; set; }
    }
}
