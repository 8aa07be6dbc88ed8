// Stand-in for the master server's runtime hand-out to command mode's Debug verb: the "engine runtime" is a zip made on the fly
// holding SelvaVex.Track.exe (a tiny program, compiled here, that prints its job and its config), a JobLibrary version marker and a config file.
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.IO.Compression;
using System.Web.Services;
using Microsoft.CSharp;
using SelvaVex.Director.Client.Model.MasterProxy;

namespace DirectorServer
{
    public partial class MasterService
    {
        private const string _runtimeVersion = "4.0.0.0";

        private const string _runtimeSource =
            "[assembly: System.Reflection.AssemblyFileVersion(\"" + _runtimeVersion + "\")]\n" +
            "static class Runtime\n" +
            "{\n" +
            "    static void Main(string[] args)\n" +
            "    {\n" +
            "        System.Console.WriteLine(\"Director runtime stand-in: \" + string.Join(\" \", args));\n" +
            "        var config = new System.Xml.XmlDocument();\n" +
            "        config.Load(\"SelvaVex.Track.dll.config\");\n" +
            "        foreach (System.Xml.XmlElement add in config.SelectNodes(\"/configuration/connectionStrings/add\"))\n" +
            "            System.Console.WriteLine(\"  \" + add.GetAttribute(\"name\") + \": \" + add.GetAttribute(\"connectionString\"));\n" +
            "        foreach (System.Xml.XmlElement add in config.SelectNodes(\"/configuration/appSettings/add\"))\n" +
            "            System.Console.WriteLine(\"  \" + add.GetAttribute(\"key\") + \" = \" + add.GetAttribute(\"value\"));\n" +
            "        System.Console.WriteLine(\"Director runtime stand-in: job done\");\n" +
            "    }\n" +
            "}\n";

        private const string _runtimeConfig =
            "<configuration><connectionStrings><add name=\"MigMaster\" connectionString=\"\"/></connectionStrings>" +
            "<appSettings><add key=\"Engine.Source.ProjectDLL\" value=\"\"/></appSettings></configuration>";

        /// <summary>Payload: the master connection string, then "#|#" and the runtime archive's transfer name unless the client's version is current.</summary>
        [WebMethod]
        public ApiResultOfString RetrieveRuntime(string version)
        {
            string masterCs;
            lock (Store.Data)
            {
                masterCs = string.Format((string)Store.Find("Parameter", "CSFormat")["ParameterValue"], "127.0.0.1", "Director");
            }
            if (_runtimeVersion == version)
            {
                return new ApiResultOfString { Success = true, Payload = masterCs };
            }

            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "DirectorServer", Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                var content = Directory.CreateDirectory(Path.Combine(folder, "runtime")).FullName;
                var exe = Path.Combine(content, "SelvaVex.Track.exe");
                var compiled = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters(new[] { "System.Xml.dll" }, exe) { GenerateExecutable = true }, _runtimeSource);
                if (compiled.Errors.HasErrors)
                {
                    return new ApiResultOfString { Success = false, Payload = compiled.Errors[0].ToString() };
                }
                // The JobLibrary marker is a byte copy of the compiled program, so it carries the
                // same file version, _runtimeVersion, from the assembly attribute in
                // _runtimeSource.
                File.Copy(exe, Path.Combine(content, "SelvaVex.Director.JobLibrary.dll"));
                File.WriteAllText(Path.Combine(content, "SelvaVex.Track.dll.config"), _runtimeConfig);
                var zip = Path.Combine(folder, "runtime.zip");
                ZipFile.CreateFromDirectory(content, zip);

                var transfer = new FileTransferService();
                var remoteZip = transfer.Put_Initiate();
                transfer.Put_Append(remoteZip, File.ReadAllBytes(zip), 0);
                return new ApiResultOfString { Success = true, Payload = masterCs + "#|#" + remoteZip };
            }
            finally
            {
                // Runs on both the success return and the compile-error return, removing the
                // compiled program and the zip; by then the archive's bytes have already been
                // appended to the transfer.
                Directory.Delete(folder, true);
            }
        }
    }
}
