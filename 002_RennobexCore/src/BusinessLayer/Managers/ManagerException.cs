/*
 * Turns a failed server reply into readable error text for manager classes that derive from this
 * one. Subclasses call SetMessageException after each request. On any status other than Accepted
 * it clears the old text, reads the first record of the reply as a message object, stores its
 * Message and passes it to the callback given at construction.
 */
using System;
using System.Linq;
using Rennobex.Core.BusinessLayer.Models;
using NorreRia.Transport;
using System.Net;
using Rennobex.Core.DataAccessLayer;
using NorreRia.HTTP;

namespace Rennobex.Core.BusinessLayer.Managers
{
    public class ManagerException
    {
        /// <summary>
        /// Optional callback; when it is null the text is only stored.
        /// </summary>
        protected Action<string> messageAction;
        public ManagerException (Action<string> messAct)
        {
            messageAction = messAct;
        }
        public string MessageException { get; private set; }
        /// <summary>
        /// On an Accepted reply nothing changes: text left by an earlier failure stays, and the
        /// callback is not called.
        /// </summary>
        protected void SetMessageException(TalkerAsyncResult transport)
        {
            if(transport.Status!= HttpStatusCode.Accepted)
            {
                MessageException = null;
                if (!string.IsNullOrEmpty(transport.Message))
                {
                    Table<ModelMessageExceptionObj> tab = new Table<ModelMessageExceptionObj>();
                    tab.UnPackData(transport.Message);
                    if (tab.Records.Any())
                    {
                        ModelMessageExceptionObj obj = tab.Records[0] as ModelMessageExceptionObj;
                        if (obj != null)
                        {
                            MessageException = obj.Message;
                        }
                    }
                }
                // The callback runs even when no text was found, so it can receive null.
                if(messageAction!= null)
                {
                    messageAction(MessageException);
                }
            }
        }
    }
}
