// Example plug-in: one manager adding a track window menu entry whose panel submits an extension job with one parameter.
using System.Windows.Forms;
using SelvaVex.Director;
using SelvaVex.Director.Extension;

[assembly: MigDirectorExtension]

namespace ExamplePlugin
{
    public class ExampleManager : ExtensionManagerBase
    {
        public override void Initialize(IExtensionManagerContext context)
        {
            context.AddExtensionMenu("Example Plug-in", new ExamplePanel());
        }
    }

    public class ExamplePanel : ExtensionPanelBase
    {
        private readonly Label _track = new Label { Dock = DockStyle.Top, Height = 30 };
        private readonly TextBox _value = new TextBox { Dock = DockStyle.Top, Text = "42" };
        private readonly Button _submit = new Button { Dock = DockStyle.Top, Text = "Submit Example Job" };

        public ExamplePanel()
        {
            RequiredPermission = Permission.ExecuteMigration;
            _submit.Click += (s, e) =>
            {
                var job = Context.Createjob("Example");
                job.Parameters.SetValue("Value", _value.Text);
                job.Submit("Example plug-in job", true);
            };
            Controls.AddRange(new Control[] { _submit, _value, _track });
        }

        public override void TrackStarted()
        {
            _track.Text = string.Format("Track {0}: started", Context.TrackID);
        }

        public override void TrackStopped()
        {
            _track.Text = string.Format("Track {0}: stopped", Context.TrackID);
        }
    }
}
