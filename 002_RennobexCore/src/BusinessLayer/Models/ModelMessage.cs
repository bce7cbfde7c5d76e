/*
 * Record model of one message, with fifteen indexed fields that include its attached files. It
 * also exposes the message as an IReviewItem by mapping review members onto those fields. Its
 * display helpers convert MessageTime to local time and format it with the current culture. Two
 * enums list the message types and statuses.
 */
using System;
using Rennobex.Core.BusinessLayer.Contracts;
using NorreRia.Conversion;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelMessage : Record, IReviewItem
    {
        /// <summary>
        /// Field indices run from 0 to 14 in declaration order with no gaps, so a new field would
        /// take 15.
        /// </summary>
        [Field(0, HumanFormatType.Raw)]
        public long MessageId { get; set; }
        [Field(1, HumanFormatType.Raw)] 
        public long ParentMessageId { get; set; }
        [Field(2, HumanFormatType.Raw)]
        public int ClientFromId { get; set; }
        [Field(3, HumanFormatType.Raw)]
        public string ClientFromFirstName { get; set; }
        [Field(4, HumanFormatType.Raw)]
        public string ClientFromLastName { get; set; }
        [Field(5, HumanFormatType.Raw)]
        public string ClientFromMiddleName { get; set; }
        [Field(6, HumanFormatType.Raw)]
        public string ClientFromGuuid { get; set; }
        [Field(7, HumanFormatType.Raw)] 
        public short StatusId { get; set; }
        [Field(8, HumanFormatType.Raw)] 
        public short MessageTypeId { get; set; }
        [Field(9, HumanFormatType.Raw)] 
        public short ModeratorId { get; set; }
        [Field(10, HumanFormatType.Raw)] 
        public DateTime MessageTime { get; set; }
        [Field(11, HumanFormatType.Raw)]
        public string Body { get; set; }

        [Field(12, HumanFormatType.Raw)] 
        public short Rate { get; set; }
        [Field(13, HumanFormatType.Raw)] 
        public short IsConfirmed { get; set; }

        [Field(14, HumanFormatType.Raw)]
        public Table<ModelMessageFile> Attachments { get; set; }


        /// <summary>
        /// These IReviewItem members only read existing fields. Nothing here sets them, so a change
        /// to MessageId or ClientFromId shows up at once.
        /// </summary>
        public long IdReviewItem
        {
            get { return MessageId; }
        }

        public int IdReviewer
        {
            get { return ClientFromId; }
        }

        public string ReviewerName
        {
            get { return ClientFromFirstName; }
        }

        public string Text
        {
            get { return Body; }
        }

        /// <summary>
        /// ToLocalTime leaves a Local-kind value unchanged and treats both Utc and Unspecified
        /// kinds as UTC. A 09:00 UTC message read in a UTC+3 zone gives 12:00.
        /// </summary>
        public DateTime LocalTime
        {
            get { return MessageTime.ToLocalTime(); }
        }

        public string ShowDateTime
        {
            get
            {
                var now = MessageTime.ToLocalTime();
                // "d" and "t" are the current culture's short date and short time patterns, joined
                // with one space, so the output changes with the device culture.
                return now.ToString("d") + " " + now.ToString("t");
            }
        }

        public string ShowTime
        {
            get
            {
                var now = MessageTime.ToLocalTime();
                return now.ToString("t");
            }
        }
        public string ShowDate
        {
            get
            {
                var now = MessageTime.ToLocalTime();
                return now.ToString("d");
            }
        }

        /// <summary>
        /// Widens the short Rate to int, so a stored value of 5 reads as 5.
        /// </summary>
        public int Rating
        {
            get { return Rate; }
        }

        public string NameSername
        {
            // String plus char concatenation: a null first or last name turns into an empty part,
            // so two null names give a single space.
            get { return ClientFromFirstName + ' ' + ClientFromLastName; }
        }

        /// <summary>
        /// Флаг, контролирующий скачивание файла на устройство (отображение иконки "Идет загрузка" в FileTemplate.xaml)
        /// </summary>
        public bool IsFileLoading { set; get; }

        public enum MessageType
        {
            Private,
            Public,
            AsIs,
            /// <summary>
            /// The explicit 3 equals the value Content would get anyway after Private 0, Public 1
            /// and AsIs 2.
            /// </summary>
            Content = 3,
            /// <summary>A patient's review of the specialist after a visit (with its rating).</summary>
            ESPECIALIST_REVIEW = 4
        }

        /// <summary>
        /// Values are Created 0, Delivered 1 and Readed 2. StatusId is a short, so comparing it
        /// with these needs a cast.
        /// </summary>
        public enum StatusType
        {
            Created,
            Delivered,
            Readed
        }

        /// <summary>
        /// Passes its own type and null columns to Record. The other constructor passes the given
        /// columns instead.
        /// </summary>
        public ModelMessage() :
            base(typeof(ModelMessage), null)
        {
            
        }

        public ModelMessage(Record columns) :
            base(typeof(ModelMessage), columns)
        {
            
        }

    }
}
