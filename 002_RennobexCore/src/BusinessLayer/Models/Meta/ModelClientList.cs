/*
 * Client row for the client list, with five Field-numbered properties and two display names built
 * from them.
 */
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models.Meta {
    public class ModelClientList : Record {
        public ModelClientList() : base(typeof(ModelClientList)) {}
        public ModelClientList(Record columns) : base(typeof(ModelClientList), columns) {}
        [Field(0)]
        public int ClientId { get; set; }
        
        [Field(1)]
        public string? FirstName { get; set; }
        
        [Field(2)]
        public string? LastName { get; set; }
        
        [Field(3)]
        public string? MiddleName { get; set; }
        
        [Field(4)]
        public string? ContactInfo { get; set; }

        /// <summary>
        /// Parts are joined with single spaces even when one is null. LastName L, FirstName F and
        /// no MiddleName give "L F " with a trailing space.
        /// </summary>
        public string NameFull => $"{LastName} {FirstName} {MiddleName}";
        
        public string NameSurname => $"{LastName} {FirstName}";
    }
}
