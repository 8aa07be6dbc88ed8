/*
 * Wraps a menu node created for an extension so the extension can nest further entries under it.
 * Each AddChild passes this node to the shared helper and returns another wrapper, so menus can
 * nest to any depth.
 */
using SelvaVex.Director.Client.Core;

namespace SelvaVex.Director.Client.Track.Extension
{
    internal class ExtensionMenuItem : ExtensionMenuBase, IExtensionMenuNode
    {
        private MenuMgr.MenuNode _node;

        public ExtensionMenuItem(MenuMgr.MenuNode node, MenuMgr menuBroker) : base(menuBroker)
        {
            _node = node;
        }

        public IExtensionMenuNode AddChild(string text, IExtensionPanel panel)
        {
            return AddExtensionItem(_node, text, panel as ExtensionPanelBase);
        }

        public IExtensionMenuNode AddChild(string text, Permission requiredPermission)
        {
            return AddExtensionItem(_node, text, requiredPermission);
        }
    }
}
