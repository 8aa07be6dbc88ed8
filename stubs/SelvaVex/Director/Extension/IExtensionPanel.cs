// Plug-in SDK stand-in: a panel a plug-in puts in the track window's menu (the host takes ExtensionPanelBase ones).
namespace SelvaVex.Director
{
    public interface IExtensionPanel
    {
    }
}
