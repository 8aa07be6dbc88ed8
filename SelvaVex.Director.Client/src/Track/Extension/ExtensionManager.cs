/*
 * Discovers extension plug-ins and lets each one add its entries to the client menu. The static
 * constructor loads every DLL beside the running assembly and keeps one instance of each concrete
 * ExtensionManagerBase subclass found in assemblies marked with MigDirectorExtensionAttribute.
 * Intialize then hands each instance a Context bound to the menu broker, through which it adds
 * top-level menu items.
 */
namespace SelvaVex.Director.Client.Track.Extension
{
    using SelvaVex.Director.Client.Core;
    using SelvaVex.Director.Extension;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;

    internal class ExtensionManager
    {
        /// <summary>
        /// Filled once by the static constructor, in file-listing order and then type order within
        /// each assembly; every call to Intialize reuses these instances.
        /// </summary>
        private static List<ExtensionManagerBase> _managers;

        /// <summary>
        /// Runs once per process on first use; a library that is no .NET assembly is skipped, and an
        /// exception from any other file aborts the scan and makes this type unusable.
        /// </summary>
        static ExtensionManager()
        {
            _managers = new List<ExtensionManagerBase>();

            foreach (var file in Directory.GetFiles(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "*.dll"))
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.LoadFile(file);
                }
                catch (BadImageFormatException)
                {
                    continue;
                }
                // Only assemblies carrying the marker attribute are searched, so other libraries
                // in the folder are loaded but contribute no managers.
                if (assembly.GetCustomAttributes(typeof(MigDirectorExtensionAttribute), false).Length > 0)
                {
                    foreach (var type in assembly.GetTypes())
                    {
                        // Each concrete subclass is created through its parameterless constructor.
                        if (type.IsSubclassOf(typeof(ExtensionManagerBase)) && !type.IsAbstract)
                            _managers.Add(Activator.CreateInstance(type) as ExtensionManagerBase);
                    }
                }
            }
        }

        public static void Intialize(MenuMgr menuBroker)
        {
            foreach (var manager in _managers)
            {
                // A separate Context is built for each manager, all sharing the same menuBroker.
                manager.Initialize(new Context(menuBroker));
            }
        }

        private class Context : ExtensionMenuBase, IExtensionManagerContext
        {
            public Context(MenuMgr menuBroker)
                : base(menuBroker)
            {
            }

            public IExtensionMenuNode AddExtensionMenu(string text, IExtensionPanel panel)
            {
                // A null node asks the broker for a top-level entry; a panel that is not an
                // ExtensionPanelBase becomes null here and is rejected with ArgumentNullException.
                return AddExtensionItem(null, text, panel as ExtensionPanelBase);
            }

            public IExtensionMenuNode AddExtensionMenu(string text, Permission requiredPermission)
            {
                return AddExtensionItem(null, text, requiredPermission);
            }
        }
    }
}
