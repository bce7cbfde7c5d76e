/*
 * Holds a storage entry with Guid, ShareGuid and Name strings at Field positions 0 to 2.
 */
using System;
using Rennobex.Core;
using Rennobex.Core.BusinessLayer.Managers;
using Rennobex.Core.DataAccessLayer;
using NorreRia.Conversion;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models.Storage
{
    public class ModelStorageAddRennobex : Record
    {
        public ModelStorageAddRennobex()
            : base(typeof(ModelStorageAddRennobex))
        {
        }

        public ModelStorageAddRennobex(Record columns)
            : base(typeof(ModelStorageAddRennobex), columns)
        {
        }

        /// <summary>
        /// Like ModelGeoIp, this class has a constructor that takes an explicit type, so a derived
        /// class can hand its own type to the base along with the columns.
        /// </summary>
        public ModelStorageAddRennobex(Type type, Record columns)
            : base(type, columns)
        {
        }

        /// <summary>
        /// The identifiers are kept as strings, not System.Guid values, so their format is whatever
        /// the server sends.
        /// </summary>
        [Field(0, HumanFormatType.Unspecified)]
        public string Guid { get; set; }

        [Field(1, HumanFormatType.Unspecified)]
        public string ShareGuid { get; set; }

        [Field(2, HumanFormatType.Unspecified)]
        public string Name { get; set; }
    }
}
