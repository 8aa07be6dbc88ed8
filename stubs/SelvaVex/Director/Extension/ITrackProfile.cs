// Plug-in SDK stand-in: the signed-in user's own settings for the track, kept by the master server.
namespace SelvaVex.Director
{
    public interface ITrackProfile
    {
        string GetValue(string name);

        void SetValue(string name, string value);
    }
}
