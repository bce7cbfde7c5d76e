/*
 * Represents one service record bound to ServiceFieldsType codes and adapts it to
 * IBusinessEntityFiltered. Id reads and writes ServiceId, and Name reads ServiceName.
 * NameLowSplited lowercases and splits ServiceName once, then caches the words.
 */
using System;
using NorreRia.Transport;
using NorreRia.Conversion;
using Rennobex.Core.BusinessLayer.Contracts;
namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelService : Record, IBusinessEntityFiltered
    {
        string[] nameLowSplit;
        public ModelService()
            : base(typeof(ModelService))
        {

        }


        public ModelService(Record columns) : base(typeof(ModelService), columns) { }

        [Field((ushort)ServiceFieldsType.ServiceId, HumanFormatType.NoFormat)]
        public int ServiceId { get; set; }

        [Field((ushort)ServiceFieldsType.ServiceName, HumanFormatType.NoFormat)]
        public string ServiceName { get; set; }
        #region IBusinessEntityFiltered

        /// <summary>
        /// Braces in ServiceName are parsed as format items, because it is passed as the format
        /// string.
        /// </summary>
        public override string ToString()
        {
            return string.Format(this.ServiceName);
        }
        /// <summary>
        /// Id записи
        /// </summary>
        public int Id { get { return ServiceId; } set { ServiceId = value; } }
        /// <summary>
        /// Отображаемое имя
        /// </summary>
        public string Name { get { return ServiceName; } }

        /// <summary>
        /// Имя разбиытое на слова
        /// </summary>
        public string[] NameLowSplited
        {
            get
            {
                if (nameLowSplit == null)
                {
                    // The words are computed once, on first read: "X-ray scan" gives ["x", "ray",
                    // "scan"]. A later rename keeps the old words, and a null ServiceName throws.
                    nameLowSplit = ServiceName.ToLower().Split(new char[] { ' ', '-' });
                }
                return nameLowSplit;
            }
        }
        #endregion
    }
}
