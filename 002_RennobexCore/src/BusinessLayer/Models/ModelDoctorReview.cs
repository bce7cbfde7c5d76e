/*
 * Represents one review message about an expert: room, message and parent message ids, sender
 * details and a rating in Record fields 0 to 12. These map onto IReviewItem as IdReviewer from
 * ClientFromId, ReviewerName from FirstName, Text from Body, Rating from Rate and IdReviewItem
 * from MessageId.
 */
using System;
using Rennobex.Core.BusinessLayer.Contracts;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelDoctorReview : Record, IReviewItem
    {
        public ModelDoctorReview()
            : base(typeof(ModelDoctorReview))
        {
        }

        public ModelDoctorReview(Record columns)
            : base(typeof(ModelDoctorReview), columns)
        {
        }

        [Field(0)]
        public int RoomId { get; set; }
        [Field(1)]
        public int MessageId { get; set; }
        [Field(2)]
        public int ParentMessageId { get; set; }
        [Field(3)]
        public int ExpertId { get; set; }
        [Field(4)]
        public DateTime MessageTime { get; set; }
        [Field(5)]
        public int Rate { get; set; }
        [Field(6)]
        public string Body { get; set; }
        [Field(7)]
        public int ClientFromId { get; set; }
        [Field(8)]
        public string FirstName { get; set; }
        [Field(9)]
        public string LastName { get; set; }
        [Field(10)]
        public string MiddleName { get; set; }
        [Field(11)]
        public string ImageUrl { get; set; }
        /// <summary>
        /// Count is a long here, while ModelClinicReview keeps its Count as an int.
        /// </summary>
        [Field(12)]
        public long Count { get; set; }

        /// <summary>
        /// Uses the same formatting as the clinic review: MessageTime is converted by ToLocalTime,
        /// which treats an Unspecified Kind as UTC. The current culture's short date and short time
        /// are then joined with a space.
        /// </summary>
        public string ShowDateTime
        {
            get
            {
                var time = MessageTime.ToLocalTime();
                return time.ToString("d") + " " + time.ToString("t");
            }
        }

        public int IdReviewer
        {
            get { return ClientFromId; }
        }

        /// <summary>
        /// Only the first name is returned, so LastName and MiddleName are not part of the reviewer
        /// name.
        /// </summary>
        public string ReviewerName
        {
            get { return FirstName; }
        }

        public string Text
        {
            get { return Body; }
        }

        public int Rating
        {
            get { return Rate; }
        }

        public long IdReviewItem
        {
            get { return MessageId; }
        }
    }
}
