// TEMPORARY placeholder for Cli/Cmd.cs while command mode is out of the build; the cli helper deletes this file.
using System;

namespace SelvaVex.Director.Client.Cli
{
	abstract class Cmd
	{
		public static void Run(string[] args)
		{
			Console.WriteLine("Command mode is not in this build yet.");
		}
	}
}
