namespace SelvaVex.Connection
{
    public enum RemoteConnectionMode
    {
        [Label("Windows authentication")]
        Windows,
        [Label("Director user and password")]
        Database,
        [Label("Anonymous")]
        Anonymous
    }
}
