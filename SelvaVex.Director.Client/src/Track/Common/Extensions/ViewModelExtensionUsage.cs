/*
 * Read-only wrapper that exposes an ExtensionUsageRow's columns as properties, so the grid can
 * bind them by DataPropertyName. Each property reads the row on access. ExtensionsPanel uses Row
 * to find the dataset row behind a selection.
 */
using SelvaVex.Director.Client.Model.TrackProxy;

namespace SelvaVex.Director.Client.Track.Common.Extensions
{
    public class ViewModelExtensionUsage
    {
        public ExtensionUsageDataSet.ExtensionUsageRow Row { get; }

        public ViewModelExtensionUsage(ExtensionUsageDataSet.ExtensionUsageRow row)
        {
            Row = row;
        }

        public string Name => Row.Name;
        public bool IsDefault => Row.IsDefault;

        public byte _ExtensionTypeCode => Row._ExtensionTypeCode;

        public ExtensionType ExtensionType => Row.ExtensionType;

        public string ExtensionDisplayName => Row.ExtensionDisplayName;

        public string Parameters => Row.Parameters;
    }
}
