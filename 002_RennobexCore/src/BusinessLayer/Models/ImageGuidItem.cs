namespace Rennobex.Core.BusinessLayer.Models
{
	using NorreRia.Transport;

	/// <summary>
    /// Класс для записи информации о ссылках на Guid изображений.
    /// </summary>
    public class ImageGuidItem : Record
    {
        /// <summary>
        /// Single-column record, with Field(0) mapping the only column to ImageGuid.
        /// </summary>
        public ImageGuidItem() : base(typeof(ImageGuidItem))
		{
				
		}
		public ImageGuidItem(Record columns) : base(typeof(ImageGuidItem), columns) 
		{
				
		}

		/// <summary>
        /// Ссылка на изображение
		/// 
        /// Тип поля - System.String.
		/// </summary>
        [Field(0)]
		public string ImageGuid { get; set; }
    }
}
