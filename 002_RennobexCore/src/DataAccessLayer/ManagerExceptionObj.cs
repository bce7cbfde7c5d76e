/*
 * Keeps the last server error for display and fills it from a failed transport result.
 * SetMessageException acts only on statuses other than 202 Accepted. It first clears both
 * properties, then unpacks the first record of the response body and finally calls the callback
 * with the message text. That text stays null when the body is empty or holds no records.
 */
using System;
using NorreRia.HTTP;
using NorreRia.Transport;
using Rennobex.Core.BusinessLayer.Models;

namespace Rennobex.Core.DataAccessLayer
{
    public class ManagerExceptionObj
    {
        /// <summary>
        /// для отображения в UI
        /// </summary>
        public string MessageException { get; private set; }
        public ModelMessageExceptionObj LastMessageExceptionObject { get; private set; }


        protected void SetMessageException(TalkerAsyncResult transport, Action<string> messageAction)
        {
            if (transport.Status != System.Net.HttpStatusCode.Accepted)
            {
                MessageException = null;
                LastMessageExceptionObject = null;

                // An empty body skips parsing, so both properties stay null and the callback
                // receives null.
                if (!string.IsNullOrEmpty(transport.Message))
                {
                    var transportList = new Table<ModelMessageExceptionObj>();
                    transportList.UnPackData(transport.Message);
                    if (transportList.Records.Count > 0)
                    {
                        var messageException = transportList.Records[0] as ModelMessageExceptionObj;
                        if (messageException != null)
                        {
                            MessageException = messageException.Message;
                        }
                        // Assigned even when the cast failed, so in that case it ends up null.
                        LastMessageExceptionObject = messageException;
                    }
                }

                if (messageAction != null)
                {
                    messageAction(MessageException);
                }
            }
        }
    }
}
