/*
 * Holds one clinic list entry read from Record fields 0 to 13. It adapts that entry to the
 * IBusinessEntity, IBusinessEntityFiltered and IImageItem contracts through Id, Name,
 * NameLowSplited and ImageUrl, which read or write the underlying clinic fields. ClinicDetails is
 * a plain property outside the field list, so a ModelClinicDetails can be attached separately.
 */
using System;
using Rennobex.Core.BusinessLayer.Contracts;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelClinics : Record, IBusinessEntityFiltered, IImageItem, IBusinessEntity
    {
        /// <summary>
        /// Cache for NameLowSplited, filled on the first read and never reset, so a later change to
        /// ClinicName is not reflected in it.
        /// </summary>
        private string[] nameLowSplit = null;

        public ModelClinics()
            : base(typeof(ModelClinics))
        {
        }

        public ModelClinics(Record columns)
            : base(typeof(ModelClinics), columns)
        {
        }

        public int Id
        {
            get { return ClinicId; }
            set { ClinicId = value; }
        }

        public string Name
        {
            get { return ClinicName; }
        }

        /// <summary>
        /// Lowercases ClinicName with the current culture and splits it on spaces and hyphens. For
        /// example, "Family Clinic-Center" gives "family", "clinic", "center". Consecutive
        /// separators yield empty entries, and a null ClinicName throws NullReferenceException.
        /// </summary>
        public string[] NameLowSplited
        {
            get
            {
                if (nameLowSplit == null)
                    nameLowSplit = ClinicName.ToLower().Split(new[] { ' ', '-' });
                return nameLowSplit;
            }
        }

        [Field(0)]
        public int ClinicId { get; set; }
        [Field(1)]
        public string ClinicName { get; set; }
        [Field(2)]
        public string ClinicDescription { get; set; }
        [Field(3)]
        public string ClinicContact { get; set; }
        [Field(4)]
        public float ClinicLongitude { get; set; }
        [Field(5)]
        public float ClinicLatitude { get; set; }
        [Field(6)]
        public string ClinicAddress { get; set; }
        [Field(7)]
        public int LocationId { get; set; }
        [Field(8)]
        public string ClinicImageUrl { get; set; }
        [Field(9)]
        public string ClinicImageMinUrl { get; set; }
        [Field(10)]
        public int ExpertsCount { get; set; }
        [Field(11)]
        public string ClinicWorkTime { get; set; }
        [Field(12)]
        public string ClinicWebName { get; set; }
        [Field(13)]
        public int InFavorites { get; set; }

        public string ImageUrl
        {
            get { return ClinicImageUrl; }
            set { ClinicImageUrl = value; }
        }

        /// <summary>
        /// Carries no Field attribute, unlike the properties mapped from fields 0 to 13, and stays
        /// null until assigned.
        /// </summary>
        public ModelClinicDetails ClinicDetails { get; set; }

        public override string ToString()
        {
            return string.Format(ClinicName);
        }
    }
}
