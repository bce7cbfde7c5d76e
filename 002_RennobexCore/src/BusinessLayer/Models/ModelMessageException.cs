/*
 * Carries an error report as three Record string fields: the message, the exception text and the
 * call stack. All three are plain strings rather than an Exception object.
 */
using System;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    /// <summary>
    /// Информация об ошибке
    /// </summary>
    public class ModelMessageException : Record
    {
        public ModelMessageException()
            : base(typeof(ModelMessageException))
        {
        }

        public ModelMessageException(Record columns)
            : base(typeof(ModelMessageException), columns)
        {
        }

        [Field(0)]
        public string Message { get; set; }
        /// <summary>
        /// Holds the exception as text, so no exception type or inner exception survives beyond
        /// what that string contains.
        /// </summary>
        [Field(1)]
        public string Exception { get; set; }
        [Field(2)]
        public string CallStack { get; set; }
    }
}
