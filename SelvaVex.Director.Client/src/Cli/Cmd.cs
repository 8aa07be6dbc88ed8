/*
 * Entry point for the command line: prints a banner, parses the arguments case-insensitively into
 * either the deploy or the debug verb, and stores the chosen verb's return value as the process
 * exit code. An exception escaping a verb is reported on stderr and sets exit code 255.
 */
using CommandLine;
using SelvaVex.Connection;
using SelvaVex.Director.Client.Cli.Deploy;
using SelvaVex.Director.Client.Cli.LocalDebug;
using SelvaVex.Director.Client.Model;
using SelvaVex.Utilities;
using System;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.Cli
{
	abstract class Cmd
	{
		protected abstract int Execute();

		public static void Run(string[] args)
		{
			var sep = new string('-', 150);
			Console.WriteLine(sep);
			Console.WriteLine("Director CLI is running");
			Console.WriteLine(sep);
			try {
				var parser = new Parser(settings => settings.CaseSensitive = false);
				var parseResult = parser.ParseArguments<CmdDeploy, CmdLocalDebug>(args);

				parseResult
				 .WithParsed<CmdDeploy>(cmd => Environment.ExitCode = cmd.Execute())
				 .WithParsed<CmdLocalDebug>(cmd => Environment.ExitCode = cmd.Execute())
				 .WithNotParsed((errors) => {
					// On a parse failure, prints generated help that includes the parsing errors,
					// and the exit code is left unchanged.
					Console.WriteLine(CommandLine.Text.HelpText.AutoBuild(parseResult, h => {
						return CommandLine.Text.HelpText.DefaultParsingErrorsHandler(parseResult, h);
					}, e => e));
				});
			} catch (Exception x) {
				Console.Error.WriteLine(x.Report());
				Environment.ExitCode = 255;
			} finally {
				Console.WriteLine(sep);
			}
		}
	}
}
