using System;
using System.IO;
using Xunit;

namespace Program.Tests
{
    /// <summary>The RBS tool (233 with 176) run from its start command.</summary>
    public class RBSInstallTests
    {
        private const string Exe = "DocAve.SP2010.Storage.RBSInstall.exe";

        private static ProgramRun Prepare()
        {
            ProgramRun run = new ProgramRun("RalmenoExtArchiver2010");
            TestAgent.SetRoot(run);
            File.WriteAllText(Path.Combine(run.Root, "farm.xml"),
                "<Farm><Server name='SP1' address='sp1.test'><Property name='AveSPBlobStore' value='true' /></Server>" +
                "<WebApplication name='SharePoint - 80' url='http://portal/' id='11111111-1111-1111-1111-111111111111'>" +
                "<ContentDatabase name='WSS_Content' id='22222222-2222-2222-2222-222222222222' server='127.0.0.1' />" +
                "</WebApplication></Farm>");
            run.Env["SPSTANDIN_FARM"] = Path.Combine(run.Root, "farm.xml");
            run.Env["MONO_IOMAP"] = "all";
            return run;
        }

        [Fact]
        public void SettingAnswersWithTheFarmsServersWebApplicationsAndContentDatabases()
        {
            using (ProgramRun run = Prepare())
            {
                Guid id = Guid.NewGuid();
                string arch = Path.Combine(run.Root, "agent", "data", "SP2010", "Arch");
                Directory.CreateDirectory(arch);
                File.WriteAllText(Path.Combine(arch, "rbsmessageRequest" + id + ".txt"), "<Request type=\"0\" />");

                run.Start(Exe, "Setting " + id);

                string response = File.ReadAllText(Path.Combine(arch, "rbsmessageResponse" + id + ".txt"));
                Assert.Contains("<ServerMessage name=\"sp1.test\" blobIsExist=\"true\"", response);
                Assert.Contains("<RBSContentDBInfo name=\"WSS_Content\" id=\"22222222-2222-2222-2222-222222222222\"", response);
                Assert.False(File.Exists(Path.Combine(arch, "rbsmessageRequest" + id + ".txt")));
            }
        }

        [Fact]
        public void PackageInstallWithoutTheRBSPackageStopsBeforeMarkingTheServer()
        {
            using (ProgramRun run = Prepare())
            {
                // SPServer.Local is the server named as this machine.
                File.WriteAllText(run.Env["SPSTANDIN_FARM"], "<Farm><Server name='" + Environment.MachineName + "' /></Farm>");

                run.Start(Exe, "PackageInstall");

                string log = File.ReadAllText(Path.Combine(run.Bin, "Logs", "DocAve.SP2010.Storage.RBSInstall.log"));
                Assert.Contains("Cannot find file", log);
                Assert.Contains("Install remote blob storage binaries failed.", log);
                Assert.DoesNotContain("AveSPBlobStore", File.ReadAllText(run.Env["SPSTANDIN_FARM"]));
            }
        }

        [Fact]
        public void PackageInstallWhoseMsiexecFailsReportsTheBinariesFailed()
        {
            using (ProgramRun run = Prepare())
            {
                File.WriteAllText(run.Env["SPSTANDIN_FARM"], "<Farm><Server name='" + Environment.MachineName + "' /></Farm>");
                Directory.CreateDirectory(Path.Combine(run.Root, "agent", "bin"));
                File.WriteAllText(Path.Combine(run.Root, "agent", "bin", "RBS.msi"), "");
                // msiexec stands in as a script that runs and exits with a failure code.
                string cmdDir = Path.Combine(run.Root, "cmd");
                Directory.CreateDirectory(cmdDir);
                File.WriteAllText(Path.Combine(cmdDir, "msiexec"), "#!/bin/sh\nexit 1\n");
                System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(cmdDir, "msiexec") + "\"").WaitForExit();
                run.Env["PATH"] = cmdDir + ":" + Environment.GetEnvironmentVariable("PATH");

                run.Start(Exe, "PackageInstall");

                string log = File.ReadAllText(Path.Combine(run.Bin, "Logs", "DocAve.SP2010.Storage.RBSInstall.log"));
                Assert.Contains("Install remote blob storage binaries failed.", log);
                Assert.DoesNotContain("AveSPBlobStore", File.ReadAllText(run.Env["SPSTANDIN_FARM"]));
            }
        }
    }
}
