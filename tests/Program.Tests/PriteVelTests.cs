using System.IO;
using Xunit;

namespace Program.Tests
{
    public class PriteVelTests
    {
        private const string Farm =
            "<Farm name=\"Farm\"><WebApplication name=\"SharePoint - 80\" url=\"http://127.0.0.1/\">" +
            "<ContentDatabase id=\"11111111-1111-1111-1111-111111111111\" name=\"WSS_Content\" maximumSiteCount=\"100\" />" +
            "<ContentDatabase name=\"WSS_Stopped\" status=\"Disabled\" /></WebApplication></Farm>";

        [Fact]
        public void DocPriteVelWritesTheOnlineContentDatabasesOfTheWebApplication()
        {
            using (MonoProgram program = Agent.Lay(Farm))
            {
                StandInFarm.Run(program, "DocPriteVel.exe", "http://127.0.0.1/");

                Assert.Equal(0, program.ExitCode);
                string text = File.ReadAllText(Path.Combine(program.Root, "data", "ContentDatabase.txt"));
                Assert.Contains("<SPContentDBInfo id=\"11111111-1111-1111-1111-111111111111\" name=\"WSS_Content\" currentSites=\"0\" siteLimit=\"100\" />", text);
                Assert.DoesNotContain("WSS_Stopped", text);
            }
        }

        [Fact]
        public void DocPriteVelGivenAMalformedAddressExitsWithOneAndLeavesAnEmptyFile()
        {
            using (MonoProgram program = Agent.Lay(Farm))
            {
                StandInFarm.Run(program, "DocPriteVel.exe", "not-a-url");

                Assert.Equal(1, program.ExitCode);
                Assert.Equal("", File.ReadAllText(Path.Combine(program.Root, "data", "ContentDatabase.txt")));
            }
        }
    }

    /// <summary>
    /// An agent's install folder for the programs that find it through ServiceEnvironment: the agent's
    /// service key points at bin\AgentService.exe under the program's root, which gets a data folder
    /// and the given farm.
    /// </summary>
    internal static class Agent
    {
        public static MonoProgram Lay(string farm)
        {
            MonoProgram program = new MonoProgram();
            program.SetKey(@"SYSTEM\CurrentControlSet\Services\DocAve Communication Service", "ImagePath", program.Root + @"\bin\AgentService.exe");
            Directory.CreateDirectory(Path.Combine(program.Root, "data"));
            File.WriteAllText(Path.Combine(program.Temp, "farm.xml"), farm);
            return program;
        }
    }
}
