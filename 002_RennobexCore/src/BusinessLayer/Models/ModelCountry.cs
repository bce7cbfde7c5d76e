/*
 * Represents one country record bound by Field attributes to CountryFieldsType codes and adapts it
 * to IBusinessEntityFiltered. Id reads and writes CountryId, and NameCountry reads Name.
 * NameLowSplited caches Name split into lowercase words.
 */
using System;
using NorreRia.Transport;
using NorreRia.Conversion;
using Rennobex.Core.BusinessLayer.Contracts;
namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelCountry : Record, IBusinessEntityFiltered
    {
        /// <summary>
        /// This is the cache for NameLowSplited; it is filled on first read and never reset.
        /// </summary>
        string[] nameLowSplit;

        public ModelCountry()
            : base(typeof(ModelCountry))
        {

        }
        public ModelCountry(Record columns) : base(typeof(ModelCountry), columns) { }

        public override string ToString()
        {
            // With no format arguments, Name is returned as is unless it contains braces, which
            // are parsed as format items.
            return string.Format(this.Name);
        }
        [Field((ushort)CountryFieldsType.CountryId, HumanFormatType.NoFormat)]
        public int CountryId { get; set; }

        [Field((ushort)CountryFieldsType.CountryName, HumanFormatType.NoFormat)]
        public string Name { get; set; }

        [Field((ushort)CountryFieldsType.CountryNameEn, HumanFormatType.NoFormat)]
        public string NameEn { get; set; }

        [Field((ushort)CountryFieldsType.CountryCode, HumanFormatType.NoFormat)]
        public string Code { get; set; }
        #region IBusinessEntityFiltered
        /// <summary>
        /// Id записи
        /// </summary>
        public int Id { get { return CountryId; } set { CountryId = value; } }
        /// <summary>
        /// Отображаемое имя
        /// </summary>
        public string NameCountry { get { return Name; } }

        /// <summary>
        /// Имя разбиытое на слова
        /// </summary>
        public string[] NameLowSplited
        {
            get
            {
                if(nameLowSplit==null)
                {
                    // Splits on spaces and hyphens after lowercasing: "Costa Rica" gives ["costa",
                    // "rica"], and "Guinea-Bissau" gives ["guinea", "bissau"]. Later changes to
                    // Name are not seen, and a null Name throws here.
                    nameLowSplit = Name.ToLower().Split(new char[] { ' ', '-' });
                }
                return nameLowSplit;
            }
        }
        #endregion
    }
}
