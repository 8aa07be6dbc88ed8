// Plug-in SDK stand-in: a plug-in's entry point, created once per client and handed a menu context per track window.
namespace SelvaVex.Director.Extension
{
    public abstract class ExtensionManagerBase
    {
        public abstract void Initialize(IExtensionManagerContext context);
    }
}
