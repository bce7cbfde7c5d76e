/*
 * Pairs a string Id with a Token string as two Field-tagged properties, built through the Record
 * base either empty or from a source record.
 */
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    public class ModelUserToken : Record
    {
        #region Fields

        [Field(0)]
        public string Id { get; set; }

        [Field(1)]
        public string Token { get; set; }

        #endregion

        #region Ctor

        public ModelUserToken() 
            : base(typeof(ModelUserToken)) 
            {}

        public ModelUserToken(Record columns) 
            : base(typeof(ModelUserToken), columns) 
            {}

        #endregion
    }
}
