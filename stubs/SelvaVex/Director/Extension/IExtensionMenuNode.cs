// Plug-in SDK stand-in: a plug-in's node in the track window's menu, under which it adds panels or folders.
namespace SelvaVex.Director
{
    public interface IExtensionMenuNode
    {
        IExtensionMenuNode AddChild(string text, IExtensionPanel panel);

        IExtensionMenuNode AddChild(string text, Permission requiredPermission);
    }
}
