using System.IO;
using Xunit;

namespace Program.Tests
{
    /// <summary>IUSSAPVCService.exe (117) run from its start command.</summary>
    public class IUSSAPVCServiceTests
    {
        [Fact]
        public void UninstallTakesTheArchivingFilterRedirectAndTrustLevelOutOfTheSiteAndDeletesTheArchiveData()
        {
            using (ProgramRun run = new ProgramRun("IUSSAPVCService"))
            {
                string root = Path.Combine(run.Root, "agent");
                Directory.CreateDirectory(Path.Combine(root, "data", "SP2007", "Arch"));
                string site = Uninstall(run, root,
                    "<Node path='W3SVC/1/Filters' class='IIsFilters'><Property name='FilterLoadOrder'><Value>A,Ralmeno Docave,B</Value></Property></Node>" +
                    "<Node path='W3SVC/1/Filters/Ralmeno Docave' class='IIsFilter' />", "<Node path='W3SVC/1/Root/redirectee' class='IIsWebVirtualDir' />");

                string metabase = File.ReadAllText(Path.Combine(run.Root, "metabase.xml"));
                Assert.Contains("<Value>A,B</Value>", metabase);
                Assert.DoesNotContain("Ralmeno Docave", metabase);
                Assert.DoesNotContain("REDIRECTEE", metabase);
                string webConfig = File.ReadAllText(Path.Combine(site, "web.config"));
                Assert.Contains("<trust level=\"WSS_Medium\" />", webConfig);
                Assert.DoesNotContain("AveTrustLevel", webConfig);
                Assert.False(Directory.Exists(Path.Combine(root, "data", "SP2007", "Arch")));
                Assert.Contains("uninstall cyc successfully.", File.ReadAllText(Path.Combine(run.Bin, "Logs", "IUSSAPVCService.log")));
            }
        }

        // A site whose filters hold no load order (the filter was never loaded): its web.config is still undone.
        [Fact]
        public void UninstallOfASiteWithoutAFilterLoadOrderStillTakesTheTrustLevelOut()
        {
            using (ProgramRun run = new ProgramRun("IUSSAPVCService"))
            {
                string site = Uninstall(run, Path.Combine(run.Root, "agent"), "<Node path='W3SVC/1/Filters' class='IIsFilters' />", "");

                string webConfig = File.ReadAllText(Path.Combine(site, "web.config"));
                Assert.Contains("<trust level=\"WSS_Medium\" />", webConfig);
                Assert.DoesNotContain("AveTrustLevel", webConfig);
            }
        }

        /// <summary>
        /// Lays out the agent root, a site whose web.config holds the archiving trust level, a farm of one web
        /// application on IIS web site 1, and a metabase of site 1 with the given nodes before and after its root;
        /// runs "uninstall" and returns the site's folder.
        /// </summary>
        private static string Uninstall(ProgramRun run, string root, string filters, string below)
        {
            string site = Path.Combine(run.Root, "site");
            Directory.CreateDirectory(Path.Combine(root, "bin", "SP2007Arch", "config"));
            Directory.CreateDirectory(site);
            File.WriteAllText(Path.Combine(root, "bin", "SP2007Arch", "config", "ArchiveConfig.xml"),
                "<archiveconfig><website name='1' firstLevel='WSS_Medium' /></archiveconfig>");
            File.WriteAllText(Path.Combine(site, "web.config"), "<configuration><system.web><securityPolicy>" +
                "<trustLevel name='AveTrustLevel' policyFile='ave.config' /></securityPolicy><trust level='AveTrustLevel' /></system.web></configuration>");
            File.WriteAllText(Path.Combine(run.Root, "farm.xml"),
                "<Farm><WebApplication name='SharePoint - 80' url='http://sp1/'><IisSettings zone='Default' instanceId='1' /></WebApplication></Farm>");
            File.WriteAllText(Path.Combine(run.Root, "metabase.xml"), "<Metabase>" + filters +
                "<Node path='W3SVC/1/Root' class='IIsWebVirtualDir'><Property name='Path'><Value>" + site + "</Value></Property></Node>" + below + "</Metabase>");
            run.SetMachineKey(@"Software\ralmeno\DocAve4", "path", root + "\\");
            run.Env["MONO_IOMAP"] = "all";
            run.Env["SPSTANDIN_FARM"] = Path.Combine(run.Root, "farm.xml");
            run.Env["IISSTANDIN_METABASE"] = Path.Combine(run.Root, "metabase.xml");

            run.Start("IUSSAPVCService.exe", "uninstall");
            return site;
        }

        [Fact]
        public void InstallWithoutInstallutilOrAServiceManagerLogsBothFailures()
        {
            using (ProgramRun run = new ProgramRun("IUSSAPVCService"))
            {
                run.SetMachineKey(@"Software\ralmeno\DocAve4", "path", run.Root + "\\");

                run.Start("IUSSAPVCService.exe", "install");

                string log = File.ReadAllText(Path.Combine(run.Bin, "Logs", "IUSSAPVCService.log"));
                Assert.Contains("install cyc failured.", log);
                Assert.DoesNotContain("install cyt successfully.", log);
                Assert.Contains("starting CYC failed.", log);
                Assert.DoesNotContain("starting CYC successfully.", log);
            }
        }
    }
}
