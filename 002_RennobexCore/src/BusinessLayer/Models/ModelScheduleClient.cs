/*
 * Flattens a schedule slot into one record together with its expert, clinic, state, payment
 * amount, client names and a table of speciality entries. The properties through ClientMiddleName
 * carry Field indexes 0 to 27. IsBusyCurrent carries no index, and both constructors set it to 1
 * after the base call. A ModelScheduleDetailed can be built from an instance, copying expert,
 * clinic, speciality and payment fields and keeping the instance as its IBusyCurrent source.
 */
using System;
using Rennobex.Core.BusinessLayer.Contracts;
using Rennobex.Core.LocalizationConst;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelScheduleClient : Record, IBusyCurrent
    {
        #region Fields

        [Field(0)]
        public long ScheduleId { get; set; }
        [Field(1)]
        public string ExpertImageImage { get; set; }	
        [Field(2)]
        public int ExpertId { get; set; }	
        [Field(3)]
        public string ExpertFirstName { get; set; }	
        [Field(4)]
        public string ExpertLastName { get; set; }	
        [Field(5)]
        public string ExpertMiddleName { get; set; }	
        [Field(6)]
        public int ClinicId { get; set; }	
        [Field(7)]
        public string ClinicName { get; set; }	
        [Field(8)]
        public string ClinicAddress { get; set; }	
        [Field(9)]
        public DateTime BeginTime { get; set; }	
        [Field(10)]
        public float ClinicRating { get; set; }	
        [Field(11)]
        public int RoomId { get; set; }	
        [Field(12)]
        public int Count { get; set; }	
        [Field(13)]
        public string ExpertWebName { get; set; }	
        [Field(14)]
        public string ClinicWebName { get; set; }	
        [Field(15)]
        public int IsPayOrdered { get; set; }	
        [Field(16)]
        public int IsPayed { get; set; }	
        [Field(17)]
        public int StateId { get; set; }	
        [Field(18)]
        public string StateCode { get; set; }	
        [Field(19)]
        public string StateName { get; set; }	
        [Field(20)]
        public float ExpertRating { get; set; }	
        [Field(21)]
        public int ExpertResponsesCount { get; set; }	
        [Field(22)]
        public string Guuid { get; set; }	
        [Field(23)]
        public decimal Amount { get; set; }	
        [Field(24)]
        public Table<ModelSpecialities> Specialities { get; set; }
        [Field(25)]
        public string ClientFirstName { get; set; }	
        [Field(26)]
        public string ClientLastName { get; set; }	
        [Field(27)]
        public string ClientMiddleName { get; set; }	
        /// <summary>
        /// Has no Field attribute, unlike the properties above; it implements IBusyCurrent and
        /// starts at 1 from either constructor.
        /// </summary>
        public int IsBusyCurrent { get; set; }
        #endregion

        #region Other

        public string DateTimeFull
        {
            // Long date, the localized In word, then the short time.
            get { return BeginTime.ToString("D") + LocalizationHelper.Instance.In + BeginTime.ToString("t"); }
        }

        public string NameLastAndFirst
        {
            // Last name, a space, then first name; a null part becomes an empty string, leaving
            // just the space.
            get { return ExpertLastName + " " + ExpertFirstName; }
        }

        /// <summary>
        /// Alias for ExpertImageImage: reads and writes go to that Field 1 property, so both names
        /// hold the same value.
        /// </summary>
        public string ExpertImageUrl
        {
            get { return ExpertImageImage; }
            set {ExpertImageImage = value;}
        }

        #endregion

        #region Ctor

        public ModelScheduleClient() 
            : base(typeof(ModelScheduleClient))
        {
            // Set after the base call, so every instance from this constructor starts at 1.
            IsBusyCurrent = 1;
        }

        public ModelScheduleClient(Record columns) 
            : base(typeof(ModelScheduleClient), columns)
        {
            // Applied after the base has received the source record, so the value is 1 whatever
            // that record holds.
            IsBusyCurrent = 1;
        }

        #endregion
    }
}
