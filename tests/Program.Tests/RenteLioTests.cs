using System.IO;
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
