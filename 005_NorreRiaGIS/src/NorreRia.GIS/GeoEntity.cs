using System.Xml.Serialization;

namespace NorreRia.GIS
{
    /// <summary>
    /// Описательный элемент.
    /// Любой векторный объект.
    /// </summary>
    public class GeoEntity
    {
        /// <summary>
        /// Конструктор элемента.
        /// </summary>
        public GeoEntity()
        {
        }

        /// <summary>
        /// Специальное поле для объектов хранящий прочую информацию.
        /// </summary>
        public object Tag { get; set; }
    }
}
