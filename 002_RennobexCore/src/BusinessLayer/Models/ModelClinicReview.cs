/*
 * Represents one review left on a clinic, read through Record fields 0 to 10. It maps those fields
 * onto the IReviewItem members IdReviewer, ReviewerName, Text, Rating and IdReviewItem, the same
 * members ModelDoctorReview fills from its own fields.
 */
using System;
using Rennobex.Core.BusinessLayer.Contracts;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelClinicReview : Record, IReviewItem
    {
        public ModelClinicReview()
            : base(typeof(ModelClinicReview))
        {
        }

        public ModelClinicReview(Record columns)
            : base(typeof(ModelClinicReview), columns)
        {
        }

        [Field(0)]
        public int ClinicResponseId { get; set; }
        [Field(1)]
        public int ClientId { get; set; }
        [Field(2)]
        public string ClientFirstName { get; set; }
        [Field(3)]
        public string ClientLastName { get; set; }
        [Field(4)]
        public string ClientMiddleName { get; set; }
        [Field(5)]
        public int ClinicResponseRating { get; set; }
        [Field(6)]
        public string ClinicResponseText { get; set; }
        [Field(7)]
        public string ClientImageUrl { get; set; }
        [Field(8)]
        public DateTime ClinicResponseTime { get; set; }
        [Field(9)]
        public int IsInvisible { get; set; }
        [Field(10)]
        public int Count { get; set; }

        /// <summary>
        /// Converts ClinicResponseTime to local time and joins the current culture's short date
        /// pattern and short time pattern with a single space. A value whose Kind is Unspecified is
        /// treated as UTC by ToLocalTime.
        /// </summary>
        public string ShowDateTime
        {
            get
            {
                var time = ClinicResponseTime.ToLocalTime();
                return time.ToString("d") + " " + time.ToString("t");
            }
        }

        public int IdReviewer
        {
            get { return ClientId; }
        }

        /// <summary>
        /// Only the first name is exposed, so the last and middle names do not reach IReviewItem
        /// users.
        /// </summary>
        public string ReviewerName
        {
            get { return ClientFirstName; }
        }

        public string Text
        {
            get { return ClinicResponseText; }
        }

        public int Rating
        {
            get { return ClinicResponseRating; }
        }

        /// <summary>
        /// The int response id widens implicitly to the long the interface expects.
        /// </summary>
        public long IdReviewItem
        {
            get { return ClinicResponseId; }
        }
    }
}
