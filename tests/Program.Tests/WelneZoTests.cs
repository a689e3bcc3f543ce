using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Program.Tests
{
    public class WelneZoTests
    {
        [Fact]
        public void RunsTheReportCenterDeployScriptOfTheInstallFolder()
        {
            using (MonoProgram program = new MonoProgram())
            {
                string folder = LayDeployScript(program, "#!/bin/sh\npwd > deployed.txt\n");

                program.Run("WelneZo.exe", "");

                Assert.Equal(folder, File.ReadAllText(Path.Combine(folder, "deployed.txt")).Trim());
            }
        }

        [Fact]
        public void ADeployScriptThatWritesMuchErrorTextEnds()
        {
            using (MonoProgram program = new MonoProgram())
            {
                string folder = LayDeployScript(program, "#!/bin/sh\nhead -c 200000 /dev/zero | tr '\\0' x >&2\npwd > deployed.txt\n");

                Assert.True(Task.Run(() => program.Run("WelneZo.exe", "")).Wait(60000), "WelneZo.exe did not end");
                Assert.True(File.Exists(Path.Combine(folder, "deployed.txt")));
            }
        }

        [Fact]
        public void WithoutTheInstallKeyTheFailureGoesToTheEventLog()
        {
            using (MonoProgram program = new MonoProgram())
            {
                string log = Path.Combine(program.Root, "eventlog");

                program.Run("WelneZo.exe", "", null, "MONO_EVENTLOG_TYPE", "local:" + log);

                string entries = string.Concat(Directory.GetFiles(log, "*.log", SearchOption.AllDirectories).Select(File.ReadAllText));
                Assert.Contains("Source: WelneZo", entries);
                Assert.Contains("TypeInitializationException", entries);
            }
        }

        /// <summary>Lays the report center's DeploySolution.cmd with the given shell text and the install key; returns its folder.</summary>
        private static string LayDeployScript(MonoProgram program, string text)
        {
            string folder = Path.Combine(program.Bin, "reportcenter");
            Directory.CreateDirectory(folder);
            string script = Path.Combine(folder, "DeploySolution.cmd");
            File.WriteAllText(script, text);
            Process.Start("chmod", "+x \"" + script + "\"").WaitForExit();
            program.SetKey(@"Software\ralmeno\NorreZo5", "path", program.Root);
            return folder;
        }
    }
}
