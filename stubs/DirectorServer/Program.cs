// Stand-in for the Director master server host: HttpListener on 127.0.0.1 handing each request to ASP.NET.
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace DirectorServer
{
    public static class Program
    {
        // The services' URLs are http://server/Director/<Service>.asmx (the Model's settings).
        private const string _virtualDir = "/Director";

        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), _virtualDir, AppDomain.CurrentDomain.BaseDirectory);
            var listener = new HttpListener();
            // Both names of 127.0.0.1, since HttpListener matches the request's host name.
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Console.WriteLine("Director server stand-in listening on http://127.0.0.1:" + port + _virtualDir + "/");
            while (true)
            {
                var context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Serve(host, context));
            }
        }

        private static void Serve(Host host, HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            try
            {
                if (!request.Url.AbsolutePath.StartsWith(_virtualDir + "/", StringComparison.OrdinalIgnoreCase))
                {
                    response.StatusCode = 404;
                    return;
                }
                var body = new MemoryStream();
                request.InputStream.CopyTo(body);
                var result = host.Process(request.HttpMethod, request.Url.AbsolutePath.Substring(_virtualDir.Length + 1), request.Url.Query.TrimStart('?'),
                    request.ContentType, request.Headers["SOAPAction"], body.ToArray());
                response.StatusCode = result.Status;
                response.ContentType = result.ContentType;
                response.OutputStream.Write(result.Body, 0, result.Body.Length);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                response.StatusCode = 500;
            }
            finally
            {
                response.Close();
            }
        }
    }

    [Serializable]
    public class HostResponse
    {
        public int Status = 200;
        public string ContentType;
        public byte[] Body;
    }

    /// <summary>Lives in the ASP.NET application domain and runs one request there.</summary>
    public class Host : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            // A null lease keeps this remoting object alive for the life of the ASP.NET domain, so
            // the proxy held by Main does not expire between requests.
            return null;
        }

        public HostResponse Process(string verb, string page, string query, string contentType, string soapAction, byte[] body)
        {
            var result = new HostResponse();
            var output = new MemoryStream();
            HttpRuntime.ProcessRequest(new WorkerRequest(page, query, verb, contentType, soapAction, body, result, output));
            result.Body = output.ToArray();
            return result;
        }
    }

    internal class WorkerRequest : SimpleWorkerRequest
    {
        private readonly string _verb;
        private readonly string _contentType;
        private readonly string _soapAction;
        private readonly byte[] _body;
        private readonly HostResponse _result;
        private readonly MemoryStream _output;

        public WorkerRequest(string page, string query, string verb, string contentType, string soapAction, byte[] body, HostResponse result, MemoryStream output)
            : base(page, query, TextWriter.Null)
        {
            _verb = verb;
            _contentType = contentType;
            _soapAction = soapAction;
            _body = body;
            _result = result;
            _output = output;
        }

        /// <summary>
        /// SimpleWorkerRequest reports every request as GET; the real verb is passed through so
        /// that SOAP POSTs reach the service.
        /// </summary>
        public override string GetHttpVerbName()
        {
            return _verb;
        }

        public override string GetKnownRequestHeader(int index)
        {
            if (index == HeaderContentType)
            {
                return _contentType;
            }
            if (index == HeaderContentLength)
            {
                return _body.Length.ToString();
            }
            return base.GetKnownRequestHeader(index);
        }

        public override string GetUnknownRequestHeader(string name)
        {
            return string.Equals(name, "SOAPAction", StringComparison.OrdinalIgnoreCase) ? _soapAction : base.GetUnknownRequestHeader(name);
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            return _soapAction == null ? null : new[] { new[] { "SOAPAction", _soapAction } };
        }

        public override byte[] GetPreloadedEntityBody()
        {
            return _body;
        }

        public override bool IsEntireEntityBodyIsPreloaded()
        {
            return true;
        }

        /// <summary>
        /// SimpleWorkerRequest discards the status and response headers; these overrides keep the
        /// status and content type for the HttpListener response, and any other header is dropped.
        /// </summary>
        public override void SendStatus(int statusCode, string statusDescription)
        {
            _result.Status = statusCode;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            if (index == HeaderContentType)
            {
                _result.ContentType = value;
            }
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            _output.Write(data, 0, length);
        }
    }
}
