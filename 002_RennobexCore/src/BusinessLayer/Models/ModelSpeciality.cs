/*
 * A named speciality used as an IBusinessEntityFiltered. Id and Name map onto SpecialityId and
 * SpecialityName, and NameLowSplited offers the lowercase words of the name.
 */
using System;
using Rennobex.Core.BusinessLayer.Contracts;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelSpecialities : Record, IBusinessEntityFiltered
    {
        #region Fields

        [Field(0)]
        public int SpecialityId { get; set; }

        [Field(1)]
        public string SpecialityName { get; set; }

        #endregion

        #region Other

        public int Id
        {
            get { return SpecialityId; }
            // Setting Id writes SpecialityId.
            set { SpecialityId = value; }
        }

        public string Name
        {
            get { return SpecialityName; }
        }

        private string[] nameLowSplit;

        public string[] NameLowSplited
        {
            get
            {
                // Split once and cached, so later renames are not seen and SpecialityName must be
                // non-null on the first read; "Ab-cd ef" gives ab, cd, ef, and adjacent separators
                // yield empty entries.
                if (nameLowSplit == null) nameLowSplit = SpecialityName.ToLower().Split(new[] { ' ', '-' });
                return nameLowSplit;
            }
        }

        #endregion

        #region Ctor

        public ModelSpecialities() 
            : base(typeof(ModelSpecialities)) 
            {}

        public ModelSpecialities(Record columns) 
            : base(typeof(ModelSpecialities), columns) 
            {}

        #endregion
    }
}
