using System.IO;
using Xunit;

namespace Program.Tests
{
    public class AveSPFarm2007BrowserTests
    {
        private const string Farm =
            "<Farm name=\"Farm\"><WebApplication name=\"SharePoint - 80\" url=\"http://127.0.0.1/\"><ContentDatabase name=\"WSS_Content\" /></WebApplication>" +
            "<AdministrationWebApplication name=\"Central Administration\" url=\"http://127.0.0.1:2000/\">" +
            "<ContentDatabase name=\"Admin_Content\"><Site url=\"http://127.0.0.1:2000\">" +
            "<User id=\"1\" login=\"RALMENO\\FarmAdmin\" /><Group id=\"1\" name=\"Farm Administrators\" members=\"1\" /></Site></ContentDatabase>" +
            "</AdministrationWebApplication></Farm>";

        /// <summary>Runs the browser for a user on a farm whose setup folder (CommonProgramFiles) holds the search assemblies.</summary>
        private static string Run(MonoProgram program, string user)
        {
            string job = Path.Combine(program.Root, "job");
            string isapi = Path.Combine(program.Root, "Microsoft Shared", "web server extensions", "12", "ISAPI");
            Directory.CreateDirectory(job);
            Directory.CreateDirectory(isapi);
            foreach (string dll in new[] { "Microsoft.SharePoint.Search.dll", "Microsoft.Office.Server.Search.dll" })
            {
                File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, dll), Path.Combine(isapi, dll));
            }
            File.WriteAllText(Path.Combine(job, "user.txt"), user);
            StandInFarm.Run(program, "DocAveSPFarm2007Browser.exe", job + " 0", "CommonProgramFiles", program.Root);
            return File.ReadAllText(Path.Combine(job, "FarmDiscoveryResult.xml"));
        }

        [Fact]
        public void AveSPFarm2007BrowserWritesTheFarmCatalogForAFarmAdministrator()
        {
            using (MonoProgram program = Agent.Lay(Farm))
            {
                string catalog = Run(program, "ralmeno\\farmadmin");

                Assert.StartsWith("<BackupCatalog childFarm=\"false\" parentFarm=\"\" show=\"true\">", catalog);
                Assert.Contains("fullPath=\"Farm/Web Applications/SharePoint - 80/WSS_Content\"", catalog);
            }
        }

        [Fact]
        public void AveSPFarm2007BrowserHidesTheCatalogFromAUserOutsideTheFarmAdministrators()
        {
            using (MonoProgram program = Agent.Lay(Farm))
            {
                Assert.Equal("<BackupCatalog childFarm=\"false\" parentFarm=\"\"  show=\"false\"  />", Run(program, "RALMENO\\someone"));
            }
        }
    }
}
