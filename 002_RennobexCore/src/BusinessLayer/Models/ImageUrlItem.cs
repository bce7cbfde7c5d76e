namespace Rennobex.Core.BusinessLayer.Models
{
	using NorreRia.Transport;

	/// <summary>
    /// Класс для записи информации о ссылках на изображения.
    /// </summary>
    public class ImageUrlItem : Record
    {
        /// <summary>
        /// Single-column record, with Field(0) mapping the only column to Url.
        /// </summary>
        public ImageUrlItem() : base(typeof(ImageUrlItem))
		{
				
		}
		public ImageUrlItem(Record columns) : base(typeof(ImageUrlItem), columns) 
		{
				
		}

		/// <summary>
        /// Ссылка на изображение
		/// 
        /// Тип поля - System.String.
		/// </summary>
        [Field(0)]
		public string Url { get; set; }
    }
}
