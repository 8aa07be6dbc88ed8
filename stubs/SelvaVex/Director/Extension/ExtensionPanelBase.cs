// Plug-in SDK stand-in: base of a plug-in panel; the track window hosts it and sets its Context.
using System.Windows.Forms;

namespace SelvaVex.Director
{
    public class ExtensionPanelBase : UserControl, IExtensionPanel
    {
        public Permission RequiredPermission { get; set; }

        /// <summary>
        /// Set by the hosting track window (by reflection) before the panel is shown.
        /// </summary>
        protected IExtensionPanelContext Context { get; private set; }

        public virtual void TrackStarted()
        {
        }

        public virtual void TrackStopped()
        {
        }

        public virtual void UserRightsChanged()
        {
        }
    }
}
