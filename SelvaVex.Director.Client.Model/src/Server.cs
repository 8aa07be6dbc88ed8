using System;
using MasterProxy = SelvaVex.Director.Client.Model.MasterProxy;

namespace SelvaVex.Director.Client.Model
{
    /// <summary>
    /// Server is a model object over one server row from the master pulse data. Its properties read
    /// the row held by the base class, and Tracks collects the tracks hosted on that server.
    /// Requests for it go through the factory's shared master proxy.
    /// </summary>
    public class Server : DomainRowObjectBase<MasterProxy.MasterService, MasterProxy.MasterPulseDataSet.ServerTableRow>
    {
        public Server(Domain domain, MasterProxy.MasterPulseDataSet.ServerTableRow row)
            : base(domain, row)
        {
            Tracks = new System.Collections.Generic.Dictionary<Guid, Track>();
        }

        public Int32 ServerId { get { return Row.ServerId; } }
        public String MachineName { get { return Row.MachineName; } }
        public String Description { get { return Row.Description; } }
        /// <summary>
        /// The row's integer state is cast directly to ProcessState with no range check.
        /// </summary>
        public ProcessState ProcessState { get { return (ProcessState)Row.ProcessState; } }

        public System.Collections.Generic.Dictionary<Guid, Track> Tracks { get; private set; }

        protected override MasterProxy.MasterService Proxy
        {
            // Uses the same cached master proxy as Master, so it follows the factory's current
            // connection.
            get { return Domain.ProxyFactory.GetMasterProxyInstance(); }
        }
    }
}
