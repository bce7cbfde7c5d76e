/*
 * Carries an error report like ModelMessageException, but with an extra ExceptionObject string in
 * Field 2. Because of that extra field, CallStack moves to Field 3.
 */
using System;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Models
{
    /// <summary>
    /// Информация об ошибке с тем, где она была вызвана
    /// </summary>
    public class ModelMessageExceptionObj : Record
    {
        public ModelMessageExceptionObj()
            : base(typeof(ModelMessageExceptionObj))
        {
        }

        public ModelMessageExceptionObj(Record columns)
            : base(typeof(ModelMessageExceptionObj), columns)
        {
        }

        [Field(0)]
        public string Message { get; set; }
        [Field(1)]
        public string Exception { get; set; }
        [Field(2)]
        public string ExceptionObject { get; set; }
        /// <summary>
        /// CallStack has index 3 here but index 2 in ModelMessageException, so the same property
        /// sits at different positions in the two classes.
        /// </summary>
        [Field(3)]
        public string CallStack { get; set; }
    }
}
