using System;
using System.Xml;
using System.Xml.Linq;

namespace SelvaVex.Director.Client.Model
{
    /// <summary>
    /// A user's settings for one track, kept by the master server as XML; each value is an
    /// element of the profile, written back at once.
    /// </summary>
    public class TrackUserProfile
    {
        private readonly Master _master;
        private readonly Guid _trackID;
        private readonly string _userName;

        public TrackUserProfile(Master master, Guid trackID, string userName)
        {
            _master = master;
            _trackID = trackID;
            _userName = userName;
        }

        public string GetValue(string name)
        {
            return (string)_master.TrackUserProfile_Get(_trackID, _userName).Element(XmlConvert.EncodeLocalName(name));
        }

        public void SetValue(string name, string value)
        {
            var profile = _master.TrackUserProfile_Get(_trackID, _userName);
            profile.SetElementValue(XmlConvert.EncodeLocalName(name), value);
            _master.TrackUserProfile_Set(_trackID, _userName, profile);
        }
    }
}
