/*
 * Payment row for an expert's payment list: order id, name parts, registration date, amount and
 * currency, plus two display names.
 */
using System;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models.Meta {
    public class ModelPaymentList : Record {
        public ModelPaymentList() : base(typeof(ModelPaymentList)) {}
        public ModelPaymentList(Record columns) : base(typeof(ModelPaymentList), columns) {}
        [Field(0)]
        public string? OrderId { get; set; }
        [Field(1)]
        public string? LastName { get; set; }
        [Field(2)]
        public string? FirstName { get; set; }
        [Field(3)]
        public string? MiddleName { get; set; }
        /// <summary>
        /// RegDate and Amount are non-nullable, unlike the string fields.
        /// </summary>
        [Field(4)]
        public DateTime RegDate { get; set; }
        [Field(5)]
        public decimal Amount { get; set; }
        [Field(6)]
        public string? Currency { get; set; }
        
        public string NameFull => $"{LastName} {FirstName} {MiddleName}";

        /// <summary>
        /// NameSer leaves out MiddleName. Like NameFull, it keeps the separating space even when
        /// FirstName is null.
        /// </summary>
        public string NameSer => $"{LastName} {FirstName}";
    }
}
