namespace Rennobex.Core.BusinessLayer.Models
{
    using Rennobex.Core.BusinessLayer.Contracts;
	using NorreRia.Transport;

	/// <summary>
    /// Класс для записи информации о членах семьи
    /// </summary>
    public class FamilyItem : Record, IClientFamily
    {
        /// <summary>
        /// Field indexes 0 to 7 fix the column order expected in family records.
        /// </summary>
        public FamilyItem() : base(typeof(FamilyItem))
		{
				
		}
		public FamilyItem(Record columns) : base(typeof(FamilyItem), columns) 
		{
				
		}

		/// <summary>
		/// Guuid члена семьи
		/// 
        /// Тип поля - System.String.
		/// </summary>
        [Field(0)]
		public string Guuid { get; set; }

		/// <summary>
		/// Name, Surname, Midname, NomerSnils and ClientImageUrl have no Field attribute, so they
		/// add no columns. They only read and write the mapped properties.
		/// </summary>
		public string Name
        {
            get { return this.FirstName; }
            set { this.FirstName = value; }
        }

		/// <summary>
		/// Значение равно 1, если это ребенок, иначе равно 0.
		/// 
        /// Тип поля - System.Int32.
		/// </summary>
        [Field(1)]
		public int IsChild { get; set; }

		/// <summary>
		/// ClientId
		/// 
        /// Тип поля - System.Int32.
		/// </summary>
        [Field(2)]
		public int ClientId { get; set; }

		/// <summary>
		/// Имя члена семьи
		/// 
        /// Тип поля - System.String.
		/// </summary>
        [Field(3)]
		public string FirstName { get; set; }

		/// <summary>
		/// Фамилия члена семьи
		/// 
        /// Тип поля - System.String.
		/// </summary>
        [Field(4)]
		public string LastName { get; set; }

		/// <summary>
		/// Отчество члена семьи
		/// 
        /// Тип поля - System.String.
		/// </summary>
        [Field(5)]
		public string MiddleName { get; set; }


        public string Surname
        {
            get { return this.LastName; }
            set { this.LastName = value; }
        }

        public string Midname
        {
            get { return this.MiddleName; }
            set { this.MiddleName = value; }
        }

		/// <summary>
		/// Фотография
		/// 
        /// Тип поля - System.String.
		/// </summary>
        [Field(6)]
		public string Image { get; set; }

		/// <summary>
		/// Снилс члена семьи
		/// 
        /// Тип поля - System.String.
		/// </summary>
        [Field(7)]
		public string Snils { get; set; }

        public string NomerSnils
        {
            get { return this.Snils; }
            set { this.Snils = value; }
        }

		/// <summary>
		/// Read-only. It exposes Guuid as the identifier, while ModelClient always returns null
		/// here.
		/// </summary>
		public string UnicId
        {
            get { return this.Guuid; }
        }

		public string NameFull
        {
            // Null parts become empty strings and the spaces stay. Only FirstName "Ann" gives "
            // Ann ".
            get { return this.LastName + " " + this.FirstName + " " + this.MiddleName; }
        }

        public string ClientImageUrl { get { return this.Image; } set { this.Image = value; } }

        public override string ToString()
        {
            return this.NameFull;
        }
    }
}
