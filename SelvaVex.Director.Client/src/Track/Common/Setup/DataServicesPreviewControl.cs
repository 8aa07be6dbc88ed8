using System;

namespace SelvaVex.Director.Client.Track.Common.Setup
{
    /// <summary>
    /// The valuesets a source (export) or target (import) setup fills again.
    /// </summary>
    public class DataServicesPreviewControl : PreviewControlBase
    {
        public void Initialize(Model.Track track, bool export, bool import)
        {
            Fetch(() => track.GetDataServicesSetupPreview(export, import).Valueset);
        }
    }
}
