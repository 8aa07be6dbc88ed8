/*
 * Shared helper that adds extension entries to the menu broker under a given node, which is null
 * from the top-level context, and wraps each created node so callers can keep adding children to
 * it.
 */
using SelvaVex.Director.Client.Core;

namespace SelvaVex.Director.Client.Track.Extension
{
    internal abstract class ExtensionMenuBase
    {
        private MenuMgr _menuBroker;

        public ExtensionMenuBase(MenuMgr menuBroker)
        {
            _menuBroker = menuBroker;
        }

        protected IExtensionMenuNode AddExtensionItem(MenuMgr.MenuNode node, string text, ExtensionPanelBase panel)
        {
            if (panel == null)
                throw new System.ArgumentNullException("panel");

            // The extension's panel is placed inside a new ExtensionPanel, and that host is what
            // the broker receives; a null panel throws before anything reaches the menu.
            var extensionPanel = new ExtensionPanel();
            extensionPanel.SetHostedPanel(panel);
            return new ExtensionMenuItem(_menuBroker.AddExtensionItem(node, text, extensionPanel), _menuBroker);
        }

        protected IExtensionMenuNode AddExtensionItem(MenuMgr.MenuNode node, string text, Permission requiredPermission)
        {
            // Permission-only entries carry no panel; the extension permission is converted to the
            // director's own permission type.
            return new ExtensionMenuItem(_menuBroker.AddExtensionItem(node, text, requiredPermission.ToDirectorPermission()), _menuBroker);
        }
    }
}
