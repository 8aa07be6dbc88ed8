// Plug-in SDK stand-in: what a hosted plug-in panel sees of its track window.
using System;
using System.Collections.Generic;

namespace SelvaVex.Director
{
    public interface IExtensionPanelContext
    {
        Guid TrackID { get; }

        ITrackProfile TrackProfile { get; }

        bool CheckAccess(Permission permission);

        ExtensionJobBase Createjob(string extensionTask);

        bool GetSubClassSelection(string title, out IEnumerable<MigExportEntityBase> selected);

        bool Ask(string question);
    }
}
