/*
 * Represents a clinic as returned for favourites, with Field-numbered columns 0 to 13, adapted to
 * the filtering and image contracts. Id and Name map onto ClinicId and ClinicName, and ImageUrl
 * maps onto ClinicImageUrl. NameLowSplited builds lowercase name tokens on first read and caches
 * them. ClinicDetails has no Field attribute, so it sits outside the numbered columns and has to
 * be set separately.
 */
using System;
using Rennobex.Core.BusinessLayer.Contracts;
using NorreRia.Conversion;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelClinicFavorite : Record, IBusinessEntityFiltered, IImageItem
    {
        public ModelClinicFavorite()
            : base(typeof(ModelClinicFavorite))
        {
        }

        public ModelClinicFavorite(Record columns)
            : base(typeof(ModelClinicFavorite), columns)
        {
        }

        #region lowercase name splitter

        /// <summary>
        /// Cache for NameLowSplited; it stays null until that property is first read.
        /// </summary>
        private string[] nameLowSplit;


        #endregion

        #region Implementation of IBusinessEntity

        /// <summary>
        /// Уникальный числовой идентификатор.
        /// Должен быть уникальным только среди сущностей своего типа,
        /// а не во всех местах хранения всех сущностей.
        /// При синхронизации они всегда используются в сочетании с меткой типа сущности.
        /// </summary>
        public int Id
        {
            // Id is an alias for ClinicId: reading or writing either one touches the same value.
            get
            {
                
                return this.ClinicId;
            }

            set
            {
                
                this.ClinicId = value;
            }
        }

        public string Name
        {
            get
            {
                
                return this.ClinicName;
            }
        }

        public string[] NameLowSplited {
            // The tokens are computed once and then reused, so changing ClinicName afterwards does
            // not refresh them. For example, "Sunny-Side Clinic" gives "sunny", "side", "clinic".
            // Adjacent separators produce empty entries: "A - B" gives "a", "", "", "b".
            get
            {
                if (this.nameLowSplit != null)
                {
                    return this.nameLowSplit;
                }

                // ClinicName must be set before the first read, because a null name throws here.
                this.nameLowSplit = this.ClinicName.ToLower().Split(new[] { ' ', '-' });
                return this.nameLowSplit;
            }
        }

        public string ImageUrl
        {
            get
            {
                
                return this.ClinicImageUrl;
            }
            // The setter writes ClinicImageUrl, so ImageUrl and ClinicImageUrl always hold one
            // value.
            set
            {
                
                this.ClinicImageUrl = value;
            }
        }
        #endregion

        /// <summary>
        /// This property is not a numbered column, so it is filled separately rather than from the
        /// record's columns.
        /// </summary>
        public ModelClinicDetails ClinicDetails { get; set; }

        [Field(0, HumanFormatType.Unspecified)]
        public int ClinicId { get; set; }

        [Field(1, HumanFormatType.Unspecified)]
        public string ClinicName { get; set; }

        [Field(2, HumanFormatType.Unspecified)]
        public string ClinicDescription { get; set; }

        [Field(3, HumanFormatType.Unspecified)]
        public string ClinicContact { get; set; }

        [Field(4, HumanFormatType.Unspecified)]
        public float ClinicLongitude { get; set; }

        [Field(5, HumanFormatType.Unspecified)]
        public float ClinicLatitude { get; set; }

        [Field(6, HumanFormatType.Unspecified)]
        public string ClinicAddress { get; set; }

        [Field(7, HumanFormatType.Unspecified)]
        public int LocationId { get; set; }

        [Field(8, HumanFormatType.Unspecified)]
        public string ClinicImageUrl { get; set; }
        [Field(9, HumanFormatType.Unspecified)]
        public string ClinicImageMinUrl { get; set; }
        [Field(10, HumanFormatType.Unspecified)]
        public int ExpertsCount { get; set; }
        /// <summary>
        /// Here column 11 is a plain string, whereas ModelAgent holds its work times as a nested
        /// table.
        /// </summary>
        [Field(11, HumanFormatType.Unspecified)]
        public string ClinicWorkTime { get; set; }

        /// <summary>
        /// Имя клиники на web
        /// </summary>
        [Field(12, HumanFormatType.Unspecified)]
        public string ClinicWebName { get; set; }
        /// <summary>
        /// 1 - если в избранном, 0 - иначе
        /// </summary>
        [Field(13, HumanFormatType.Unspecified)]
        public int InFavorites { get; set; }

    }
}
