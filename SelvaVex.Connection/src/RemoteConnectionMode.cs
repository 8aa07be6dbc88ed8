namespace SelvaVex.Connection
{
    public enum RemoteConnectionMode
    {
        [Label("Windows authentication")]
        Windows,
        [Label("Director user and password")]
        Database,
        /// <summary>
        /// Windows mode as the proxy factory names it: no credentials of its own are sent, so the
        /// current user's are used.
        /// </summary>
        Anonymous = Windows
    }
}
