/*
 * Wraps SOAP proxy calls so a caller can set the proxy's timeout for one call and route failures
 * to an error handler. Each Call sets the timeout through a disposable context that restores the
 * previous value afterwards, then runs the callback. On an exception, a SoapException is first
 * passed through AsyncException.ParseSoapException. The result goes to the handler given, or else
 * to the global ErrorHandler, and is thrown when neither is set.
 */
using System;

using System.Web.Services.Protocols;



namespace SelvaVex.Director

{

    public static class WebClientProtocolExtensions

    {



        public static T Call<T>(this WebClientProtocol proxy, Func<T> callback, Action<Exception> errorHandler = null)

        {

            return Call(proxy, callback, 0, errorHandler);

        }



        /// <summary>
        /// The timeout is in milliseconds, like WebClientProtocol.Timeout, and a value of 0 or less
        /// keeps the proxy's own. When a handler takes the exception, default(T) is returned, for
        /// example null or 0.
        /// </summary>
        public static T Call<T>(this WebClientProtocol proxy, Func<T> callback, int timeout, Action<Exception> errorHandler = null)

        {

            try

            {

                using (new CallContext(proxy, timeout))

                {

                    return callback();

                }

            }

            catch (Exception x)

            {

                Exception e = _HandleException(x, errorHandler);

                if (e == null)

                {

                    return default(T);

                }

                else

                {

                    throw e;

                }

            }



        }





        public static void Call(this WebClientProtocol proxy, Action callback, Action<Exception> errorHandler = null)

        {

            Call(proxy, callback, 0, errorHandler);

        }



        public static void Call(this WebClientProtocol proxy, Action callback, int timeout, Action<Exception> errorHandler = null)

        {



            try

            {

                using (new CallContext(proxy, timeout))

                {

                    callback();

                }

            }

            catch (Exception x)

            {

                Exception ex = _HandleException(x, errorHandler);

                if (ex != null)

                {

                    throw ex;

                }

            }

        }



        /// <summary>
        /// Process-wide fallback for calls that pass no handler. Once it is set, such calls report
        /// errors to it and return instead of throwing.
        /// </summary>
        public static Action<Exception> ErrorHandler { get; set; }



        private static Exception _HandleException(Exception x, Action<Exception> errorHandler)

        {

            SoapException soapEx = x as SoapException;

            Exception ex = soapEx != null ? AsyncException.AsyncException.ParseSoapException(soapEx) : x;

            // A handler passed to the call takes precedence over the global one. A null return
            // tells the caller the error was handled.
            Action<Exception> eh = errorHandler ?? ErrorHandler;

            if (eh != null)

            {

                eh(ex);

                return null;

            }

            else

            {

                return ex;

            }

        }







        private class CallContext : DisposableBase

        {

            WebClientProtocol _proxy;

            int _savedTimeOut;

            public CallContext(WebClientProtocol proxy, int timeout)

            {

                _proxy = proxy;

                // Saved even when the timeout is not changed, so Dispose can restore it in every
                // case.
                _savedTimeOut = proxy.Timeout;

                if (0 < timeout)

                {

                    proxy.Timeout = timeout;

                }

            }



            protected override void Dispose(bool disposing)

            {

                if (disposing)

                {

                    _proxy.Timeout = _savedTimeOut;

                }

            }

        }









    }



}
