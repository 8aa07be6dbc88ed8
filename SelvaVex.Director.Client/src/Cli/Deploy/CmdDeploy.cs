/*
 * Adds a "Deploy" command-line verb. It first runs the base class step, then checks the engine id
 * and the build folder, and then shows the deployment dialog modally. Exit codes are any nonzero
 * code from the base step, 100 for an id that does not parse, 200 for a missing folder, and 0
 * otherwise.
 */
using CommandLine;
using System;
using System.IO;

namespace SelvaVex.Director.Client.Cli.Deploy
{
    [Verb("Deploy")]
    class CmdDeploy : CmdConnected
    {
        [Option( "EngineID", Required = true, HelpText = "The identification of the engine in the Director Runtime" )]
        public string EngineID { get; set; }

        [Option( "BuildOutput", Required = true, HelpText = "The Zip archive containing the build output for the engine" )]
        public string BuildOutput { get; set; }

        protected override int Execute()
        {
            // Any nonzero code from the base class is returned unchanged, and nothing below runs.
            int err = base.Execute();
            if (err != 0) {
                return err;
            }

            Guid engineID;
            if (!Guid.TryParse(EngineID, out engineID)) {
                Console.Error.WriteLine($"EngineID: {EngineID} is not a valid Guid");
                return 100;
            }

            // The path must be an existing directory, so a path to a file fails here and returns
            // 200.
            if (!Directory.Exists(BuildOutput)) {
                Console.Error.WriteLine($"BuildOut folder '{BuildOutput}' does not exist");
                return 200;
            }

            Console.WriteLine($"Deploying EngineID: {EngineID}, BuildOutput: '{BuildOutput}'");

            // ShowDialog blocks until the form closes. Its result is not read, so the command
            // returns 0 whatever the deployment outcome.
            using (var deployDlg = new DeployDialog(Master, engineID, BuildOutput)) {
                deployDlg.ShowDialog();
            }

            return 0;
        }
    }
}
