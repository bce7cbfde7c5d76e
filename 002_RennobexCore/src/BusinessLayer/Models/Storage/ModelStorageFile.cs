/*
 * Storage entry for browsing: the base fields plus emptiness, share guid and subfolder count, and
 * client-side flags for loading and going back.
 */
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models.Storage {
    public class ModelStorageFile : ModelStorageAdd {
        public ModelStorageFile() : base(typeof(ModelStorageFile), null) {}
        public ModelStorageFile(Record columns) : base(typeof(ModelStorageFile), columns) {
		}

        /// <summary>
        /// These five properties hide the base ones of the same names. Reading through a
        /// ModelStorageAdd reference returns the base values, not these.
        /// </summary>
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

        [Field(5)]
        public short IsEmpty { get; set; }

        [Field(6)]
        public string? ShareGuid { get; set; }

        [Field(7)]
        public int SubDirCount { get; set; }

        /// <summary>
        /// Null parts concatenate as empty, so a null ShareGuid with Name a.txt gives "_a.txt".
        /// </summary>
        public string? UnicalName => 
            ShareGuid + "_" + Name;
        
        public bool IsFileLoading { get; set; } = false;
        public bool IsPreviousFolder { get; set; } = false;
        public string? PreviousFolderGuid { get; set; } = null;
        
        public ModelStorageFile? PreviousFolder { get; set; } = null;
    }
}
