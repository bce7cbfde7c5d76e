/*
 * Plain value type holding a message, raw response bytes, an HTTP status and a WebException.
 */
using System;
using System.Net;

namespace NorreRia.HTTP
{
    public struct TalkerAsyncResult
    {
        public string Message { get; set; }
        public byte[] ResponseBytes { get; set; }
        public HttpStatusCode Status { get; set; }
        public WebException Exception { get; set; }
    }
}
