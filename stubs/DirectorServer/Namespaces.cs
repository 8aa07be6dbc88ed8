// XML namespaces of the Director web services, as the client's proxies use them.
namespace DirectorServer
{
    internal static class Namespaces
    {
        public const string Master = "http://selvavex.com/director/master";
        public const string Track = "http://selvavex.com/director/track";
        public const string FileTransfer = "http://selvavex.com/director/filetransfer";
    }
}
