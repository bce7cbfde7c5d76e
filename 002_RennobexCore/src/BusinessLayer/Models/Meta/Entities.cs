/*
 * Defines two Record-based models, a schedule slot and a service inside it, each tagging its
 * stored properties with a Field index that counts up from 0. Each class hands its own type and an
 * optional columns Record to the Record base constructor. ModelScheduleItem holds its specialities
 * and services as nested Table collections at indices 18 and 19. It also adds two computed name
 * properties that carry no Field tag.
 */
using System;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models.Meta
{
    public class ModelScheduleItem : Record
    {
        public ModelScheduleItem()
            : base(typeof(ModelScheduleItem), null)
        {
        }

        /// <summary>
        /// Passes the given columns Record to the base together with this type; the parameterless
        /// constructor passes null instead.
        /// </summary>
        public ModelScheduleItem(Record columns)
            : base(typeof(ModelScheduleItem), columns)
        {
        }

        [Field(0)]
        public DateTime BeginTime { get; set; }

        [Field(1)]
        public DateTime EndTime { get; set; }

        [Field(2)]
        public int ClientId { get; set; }

        [Field(3)]
        public string ClientFirstName { get; set; }

        [Field(4)]
        public string ClientLastName { get; set; }

        [Field(5)]
        public string ClientMiddleName { get; set; }

        [Field(6)]
        public string ClientContactInfo { get; set; }

        [Field(7)]
        public decimal Amount { get; set; }

        [Field(8)]
        public string StrData { get; set; }

        [Field(9)]
        public long PotentialId { get; set; }

        [Field(10)]
        public int IsPayOrdered { get; set; }

        [Field(11)]
        public int IsPayed { get; set; }

        [Field(12)]
        public short StateId { get; set; }

        [Field(13)]
        public string StateCode { get; set; }

        [Field(14)]
        public string StateName { get; set; }

        [Field(15)]
        public long RoomId { get; set; }

        [Field(16)]
        public int IsPassed { get; set; }

        [Field(17)]
        public int IsOwnedClient { get; set; }

        [Field(18)]
        public Table<ModelSpecialities> Specialities { get; set; }

        [Field(19)]
        public Table<ModelServiceInScheduleItem> Services { get; set; }


        /// <summary>
        /// Last name, a space, then first name; a null part concatenates as empty, so last "A" with
        /// null first gives "A ".
        /// </summary>
        public string NameSurname
        {
            get { return ClientLastName + " " + ClientFirstName; }
        }
        /// <summary>
        /// Same order as NameSurname with the middle name appended after a further space, e.g. "A B
        /// C".
        /// </summary>
        public string NameFull
        {
            get { return ClientLastName + " " + ClientFirstName + " " +ClientMiddleName; }
        }
    }

    public class ModelServiceInScheduleItem : Record
    {
        public ModelServiceInScheduleItem()
            : base(typeof(ModelServiceInScheduleItem), null)
        {
        }

        public ModelServiceInScheduleItem(Record columns)
            : base(typeof(ModelServiceInScheduleItem), columns)
        {
        }

        /// <summary>
        /// Field indices 0 to 2 cover the service id, name and price for this entry.
        /// </summary>
        [Field(0)]
        public int ClinicServiceId
        {
            get;
            set;
        }

        [Field(1)]
        public string Name
        {
            get;
            set;
        }

        [Field(2)]
        public decimal Amount
        {
            get;
            set;
        }

        public override string ToString()
        {
            // Name is passed to string.Format as the format string with no arguments, and the
            // result is this entry's display text.
            return string.Format(Name);
        }
    }

}
