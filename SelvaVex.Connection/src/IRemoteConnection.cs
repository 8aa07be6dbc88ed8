using System;

namespace SelvaVex.Connection
{
    /// <summary>
    /// One stored connection to a Director master server, as the connect dialog, the tray start and
    /// command mode use it.
    /// </summary>
    public interface IRemoteConnection
    {
        string MasterServer { get; }
        RemoteConnectionMode Mode { get; set; }
        string User { get; set; }
        string Password { get; set; }
        bool RememberPassword { get; set; }
        bool SSL { get; set; }
        bool AcceptUntrusted { get; set; }
        DateTime LastConnect { get; set; }

        /// <summary>
        /// True when no password has to be asked for: any mode but Database, or a Database
        /// connection that holds a password.
        /// </summary>
        bool CanAutoConnect { get; }
    }
}
