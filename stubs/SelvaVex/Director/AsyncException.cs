// Stand-in for the maker's SelvaVex.Director.AsyncException: an error raised by the server, read from a SOAP fault.
using System;
using System.Web.Services.Protocols;

namespace SelvaVex.Director.AsyncException
{
    public class ErrorOnServer : Exception
    {
        public ErrorOnServer(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public static class AsyncException
    {
        /// <summary>
        /// The server's own message from a SOAP fault: the text after the last "--->" of the fault
        /// string, without the exception type name and the server's stack trace.
        /// </summary>
        public static Exception ParseSoapException(SoapException ex)
        {
            var message = ex.Message;
            var arrow = message.LastIndexOf("--->", StringComparison.Ordinal);
            if (arrow >= 0)
            {
                message = message.Substring(arrow + 4);
            }
            var end = message.IndexOf("\n   at ", StringComparison.Ordinal);
            if (end >= 0)
            {
                message = message.Substring(0, end);
            }
            message = message.Trim();
            var colon = message.IndexOf(": ", StringComparison.Ordinal);
            if (colon > 0 && message.Substring(0, colon).IndexOf(' ') < 0 && message.Substring(0, colon).Contains("."))
            {
                message = message.Substring(colon + 2);
            }
            return new ErrorOnServer(message.Trim(), ex);
        }
    }
}
