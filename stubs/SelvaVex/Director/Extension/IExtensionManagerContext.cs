// Plug-in SDK stand-in: lets a manager add its entries at the root of a track window's menu.
namespace SelvaVex.Director.Extension
{
    public interface IExtensionManagerContext
    {
        IExtensionMenuNode AddExtensionMenu(string text, IExtensionPanel panel);

        IExtensionMenuNode AddExtensionMenu(string text, Permission requiredPermission);
    }
}
