/*
 * Storage entry describing a file or directory by guid, parent, name and owner.
 */
using System;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models.Storage {
    public class ModelStorageAdd : Record {
        public ModelStorageAdd() : base(typeof(ModelStorageAdd)) {}
        
        public ModelStorageAdd(Record columns) : base(typeof(ModelStorageAdd), columns) {}
        /// <summary>
        /// Lets derived records such as ModelStorageFile pass their own type to Record instead of
        /// this one.
        /// </summary>
        public ModelStorageAdd(Type type, Record columns) : base(type, columns) {
		}

        [Field(0)]
        public string? Guid { get; set; }

        [Field(1)]
        public string? Parent { get; set; }

        [Field(2)]
        public string? Name { get; set; }

        [Field(3)]
        public string? Owner { get; set; }

        [Field(4)]
        public short IsDirectory { get; set; }
    }
}
