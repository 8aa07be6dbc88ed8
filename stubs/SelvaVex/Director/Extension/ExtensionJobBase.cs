// Plug-in SDK stand-in: an extension job a plug-in fills and submits to its track.
namespace SelvaVex.Director
{
    public abstract class ExtensionJobBase
    {
        public abstract IInfoList Parameters { get; }

        public abstract void Submit(string info, bool showSubmittedMessage);
    }
}
