namespace Rennobex.Core.BusinessLayer.Models
{
	using NorreRia.Transport;

	/// <summary>
    /// Класс для получения Guuid.
    /// </summary>
    public class GuidItem : Record
    {
        /// <summary>
        /// Single-column record, with Field(0) mapping the only column to Guuid.
        /// </summary>
        public GuidItem() : base(typeof(GuidItem))
		{
				
		}
		public GuidItem(Record columns) : base(typeof(GuidItem), columns) 
		{
				
		}

		/// <summary>
		/// Guuid
		/// 
        /// Тип поля - System.String.
		/// </summary>
        [Field(0)]
		public string Guuid { get; set; }
    }
}
