/*
 * Record holding only a speciality id; ModelSchedule keeps a table of these, while the other
 * schedule models use ModelSpecialities, which carry names.
 */
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelSpecialityId : Record
    {
        #region Fields

        [Field(0)]
        public int SpecialityId { get; set; }

        #endregion

        #region Ctor

        public ModelSpecialityId() 
            : base(typeof(ModelSpecialityId)) 
            {}

        public ModelSpecialityId(Record columns) 
            : base(typeof(ModelSpecialityId), columns) 
            {}

        #endregion
    }
}
