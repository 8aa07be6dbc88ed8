/*
 * Adapter that passes a plug-in's profile reads and writes straight to the wrapped user profile,
 * with no checks or caching of its own.
 */
using SelvaVex.Director.Client.Model;

namespace SelvaVex.Director.Client.Track.Extension
{
    /// <summary>
    /// Shows the user's track profile to plug-ins.
    /// </summary>
    internal class ExtensionTrackProfile : ITrackProfile
    {
        private TrackUserProfile _profile;

        public ExtensionTrackProfile(TrackUserProfile profile)
        {
            _profile = profile;
        }

        public string GetValue(string name)
        {
            return _profile.GetValue(name);
        }

        public void SetValue(string name, string value)
        {
            _profile.SetValue(name, value);
        }
    }
}
