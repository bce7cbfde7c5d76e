/*
 * Payment record with an integer id and a URL string; both constructors hand the class's own type
 * to the Record base, and the second also passes a source record.
 */
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelPayment : Record
    {
        #region Fields

        [Field(0)]
        public int PaymentId { get; set; }

        [Field(1)]
        public string PaymentUrl { get; set; }

        #endregion

        #region Ctor

        public ModelPayment() 
            : base(typeof(ModelPayment)) 
            {}

        public ModelPayment(Record columns) 
            : base(typeof(ModelPayment), columns) 
            {}

        #endregion
    }
}
