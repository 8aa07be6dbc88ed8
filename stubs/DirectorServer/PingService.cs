// Trivial service proving the host round-trip.
using System;
using System.Web.Services;

namespace DirectorServer
{
    [WebService(Namespace = "http://test/")]
    public class PingService : WebService
    {
        [WebMethod]
        public string Echo(string text, Guid id, int? n, string[] list)
        {
            return text + "|" + id + "|" + n + "|" + string.Join(",", list);
        }
    }
}
