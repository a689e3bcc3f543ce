using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace Program.Tests
{
    public class RenteLioTests
    {
        private const string Farm =
            "<Farm name=\"Farm\">{0}" +
            "<WebApplication name=\"A\" url=\"http://127.0.0.1/\"><Property name=\"InstalledEndUserItemRestore\" value=\"true\" /><ContentDatabase name=\"A_Content\" /></WebApplication>" +
            "<WebApplication name=\"B\" url=\"http://127.0.0.1:8080/\"><ContentDatabase name=\"B_Content\" /></WebApplication>" +
            "<WebApplication name=\"C\" url=\"http://127.0.0.1:8081/\" status=\"Offline\"><ContentDatabase name=\"C_Content\" /></WebApplication>" +
            "<WebApplication name=\"D\" url=\"http://127.0.0.1:8082/\" /></Farm>";
        private const string Solution = "<Solution id=\"37b9de4e-246f-41e1-8b78-818e2ad1becc\" name=\"norrezoenduseritemrestore.wsp\" />";

        [Fact]
        public void DocRenteLioListsTheOnlineWebApplicationsWithTheirInstalledFlag()
        {
            using (MonoProgram program = Agent.Lay(string.Format(Farm, "")))
            {
                StandInFarm.Run(program, "DocRenteLio.exe", "LoadWebApp");

                Assert.Equal(0, program.ExitCode);
                Assert.Equal(new[] { "http://127.0.0.1/\ttrue\ttrue", "http://127.0.0.1:8080/\tfalse\ttrue" },
                    File.ReadAllLines(Path.Combine(program.Temp, "WebAppcation.list")));
            }
        }

        [Fact]
        public void DocRenteLioInstallWithoutTheHostsStsadmRecordsTheFailureAndExitsWithOne()
        {
            using (MonoProgram program = Agent.Lay(string.Format(Farm, Solution)))
            {
                StandInFarm.Run(program, "DocRenteLio.exe", "InstallSln false http://127.0.0.1:8080/");

                Assert.Equal(1, program.ExitCode);
                Assert.Equal(new[] { "http://127.0.0.1:8080/\tfalse\tfalse" }, File.ReadAllLines(Path.Combine(program.Temp, "InstallSln.ret")));
            }
        }

        [Fact]
        public void DocRenteLioInstallEndsWhenStsadmWritesMuchText()
        {
            using (MonoProgram program = Agent.Lay(string.Format(Farm, Solution)))
            {
                string bin = Path.Combine(program.Root, "Microsoft Shared", "web server extensions", "12", "BIN");
                Directory.CreateDirectory(bin);
                string stsadm = Path.Combine(bin, "stsadm.exe");
                File.WriteAllText(stsadm, "#!/bin/sh\nhead -c 200000 /dev/zero | tr '\\0' o\nhead -c 200000 /dev/zero | tr '\\0' e >&2\n");
                Process.Start("chmod", "+x \"" + stsadm + "\"").WaitForExit();

                Assert.True(Task.Run(() => StandInFarm.Run(program, "DocRenteLio.exe", "InstallSln false http://127.0.0.1:8080/", "CommonProgramFiles", program.Root)).Wait(60000),
                    "DocRenteLio.exe did not end");
                Assert.Equal(0, program.ExitCode);
                Assert.Equal(new[] { "http://127.0.0.1:8080/\ttrue\ttrue" }, File.ReadAllLines(Path.Combine(program.Temp, "InstallSln.ret")));
            }
        }

        [Fact]
        public void DocRenteLioUnInstallWithoutTheSolutionInTheFarmExitsWithOne()
        {
            using (MonoProgram program = Agent.Lay(string.Format(Farm, "")))
            {
                StandInFarm.Run(program, "DocRenteLio.exe", "UnInstallSln true");

                Assert.Equal(1, program.ExitCode);
                Assert.False(File.Exists(Path.Combine(program.Temp, "UnInstallSln.ret")));
            }
        }
    }
}
