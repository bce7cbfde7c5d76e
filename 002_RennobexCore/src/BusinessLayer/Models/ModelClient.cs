namespace Rennobex.Core.BusinessLayer.Models
{
	using System;
	using NorreRia.Transport;
	using Rennobex.Core.BusinessLayer.Contracts;

	/// <summary>
    /// Модель клиента
    /// </summary>
    public class ModelClient : Record, IClientFamily
    {
        /// <summary>
        /// Cache for Name2. It is filled on the first read and never reset.
        /// </summary>
        private string name;

        /// <summary>
        /// Field indexes 0 to 12 fix the column order expected in client records.
        /// </summary>
        public ModelClient() : base(typeof(ModelClient))
		{
				
		}
		public ModelClient(Record columns) : base(typeof(ModelClient), columns) 
		{
				
		}

		/// <summary>
		/// ClientId clienta
		/// 
        /// Тип поля - System.Int32.
		/// </summary>
        [Field(0)]
		public int ClientId { get; set; }

		/// <summary>
		/// Имя
		/// 
        /// Тип поля - System.String.
		/// </summary>
        [Field(1)]
		public string ClientFirstName { get; set; }

        /// <summary>
        /// FirstName, LastName, MiddleName, NomerSnils and Image have no Field attribute. They
        /// alias the mapped properties and add no columns.
        /// </summary>
        public string FirstName { get { return ClientFirstName; } set { ClientFirstName = value; } }

		/// <summary>
		/// Фамилия
		/// 
        /// Тип поля - System.String.
		/// </summary>
        [Field(2)]
		public string ClientLastName { get; set; }

        public string LastName { get { return ClientLastName; } set { ClientLastName = value; } }

		/// <summary>
		/// Отчество
		/// 
        /// Тип поля - System.String.
		/// </summary>
        [Field(3)]
		public string ClientMiddleName { get; set; }

        public string MiddleName { get { return ClientMiddleName; } set { ClientMiddleName = value; } }

		/// <summary>
		/// Фотография
		/// 
        /// Тип поля - System.String.
		/// </summary>
        [Field(4)]
		public string ClientImageUrl { get; set; }

		/// <summary>
		/// Адрес
		/// 
        /// Тип поля - System.String.
		/// </summary>
        [Field(5)]
		public string LocationName { get; set; }

		/// <summary>
		/// Адрес
		/// 
        /// Тип поля - System.String.
		/// </summary>
        [Field(6)]
		public string ClientAddress { get; set; }

		/// <summary>
		/// Телефон
		/// 
        /// Тип поля - System.String.
		/// </summary>
        [Field(7)]
		public string ClientPhone { get; set; }

		/// <summary>
		/// Долгота
		/// 
        /// Тип поля - System.Single.
		/// </summary>
        [Field(8)]
		public float LocationLongitude { get; set; }

		/// <summary>
		/// Широта
		/// 
        /// Тип поля - System.Single.
		/// </summary>
        [Field(9)]
		public float LocationLatitude { get; set; }

		/// <summary>
		/// LocationId
		/// 
        /// Тип поля - System.Int32.
		/// </summary>
        [Field(10)]
		public int LocationId { get; set; }

        public string Name2
        {
            get
            {
                // The name is computed once, so later changes to ClientFirstName or ClientLastName
                // do not reach Name2. With both names null the result is a single space, which is
                // not empty, so it is cached as well.
                if (String.IsNullOrEmpty(name))
                {
                    name = this.ClientFirstName + " " + this.ClientLastName;
                }

                return name;
            }
        }

        public string NameTwoLine
        {
            // Null names give empty lines. "Ann" and "Lee" give "Ann\nLee".
            get { return this.ClientFirstName + "\n" + this.ClientLastName; }
        }

		/// <summary>
		/// Email клиента
		/// 
        /// Тип поля - System.String.
		/// </summary>
        [Field(11)]
		public string ClientEmail { get; set; }

		/// <summary>
		/// Guid СНИЛС
		/// 
        /// Тип поля - System.String.
		/// </summary>
        [Field(12)]
		public string Snils { get; set; }

        public string NomerSnils
        {
            get { return this.Snils; }
            set { this.Snils = value; }
        }

		public string UnicId
        {
            // Always null for clients. Only family items supply an identifier through this
            // property.
            get { return null; }
        }

        public string Image { get { return this.ClientImageUrl;} set { this.ClientImageUrl = value; } } 
    }
}
