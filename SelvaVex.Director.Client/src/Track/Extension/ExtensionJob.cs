/*
 * Wraps one named extension task as a job for a track. The constructor records the task name in a
 * new Extension parameter object, and Submit hands that same object, with the caller's info, to
 * the track.
 */
namespace SelvaVex.Director.Client.Track.Extension
{
    using SelvaVex.Director.Client.CustomControls;
    using SelvaVex.Director.Client.Model;

    internal class ExtensionJob : ExtensionJobBase
    {
        private SelvaVex.Director.Client.Model.Track _track;

        private string _extensionTask;

        private SelvaVex.Director.JobParameters.Extension _parameters;

        public ExtensionJob(SelvaVex.Director.Client.Model.Track track, string extensionTask)
        {
            _track = track;
            _extensionTask = extensionTask;
            _parameters = new SelvaVex.Director.JobParameters.Extension();
            _parameters.ExtensionName = extensionTask;
        }

        public override SelvaVex.Director.IInfoList Parameters
        {
            get { return _parameters.ExtensionParameters; }
        }

        public override void Submit(string info, bool showSubmittedMessage)
        {
            // The third argument is always false here; the confirmation box is shown separately,
            // and only when showSubmittedMessage is set.
            _track.JobSubmit(_parameters, info, false);

            if (showSubmittedMessage)
                Message.SubmitBox();
        }
    }
}
