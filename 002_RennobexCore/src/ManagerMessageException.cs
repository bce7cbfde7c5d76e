/*
 * Turns the body of a failed response into a ModelMessageExceptionObj, which ManagerPotential
 * stores after every non-Accepted call.
 */
namespace Rennobex.Core
{
    using System.Security.Cryptography;

    using Rennobex.Core.BusinessLayer.Models;

    using NorreRia.HTTP;
    using NorreRia.Transport;


    public class ManagerMessageException
    {
        public ManagerMessageException()
        {
        }

        public static ModelMessageExceptionObj UnPackMessageException(TalkerAsyncResult transport)
        {
            Table<ModelMessageExceptionObj> t = new Table<ModelMessageExceptionObj>();
            t.UnPackData(transport.Message);
            // The result is never null: an empty table, or a first record of another type, gives a
            // new empty ModelMessageExceptionObj instead.
            ModelMessageExceptionObj mmeo = t.Records.Count > 0 ? t.Records[0] as ModelMessageExceptionObj : null;
            if (mmeo == null)
            {
                mmeo = new ModelMessageExceptionObj();
            }

            return mmeo;
        }
    }
}
