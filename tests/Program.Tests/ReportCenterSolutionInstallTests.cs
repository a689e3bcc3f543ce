using System.IO;
using Xunit;

namespace Program.Tests
{
    public class ReportCenterSolutionInstallTests
    {
        [Fact]
        public void ReportCenterSolutionInstallAsTheAgentStartsItDeploysThePackage()
        {
            using (MonoProgram program = new MonoProgram())
            {
                Directory.CreateDirectory(Path.Combine(program.Bin, "reportcenter"));
                File.WriteAllText(Path.Combine(program.Bin, "reportcenter", "AveReportCenter.wsp"), "package");

                StandInFarm.Run(program, "DocAve.SP2007.ReportCenter.SolutionInstall.exe", "Install \"" + program.Bin + "\\reportcenter\\AveReportCenter.wsp\" true");

                string farm = StandInFarm.Read(program);
                Assert.Matches("<Solution [^>]*name=\"avereportcenter.wsp\"[^>]*deployed=\"true\">\\s*<DeployedTo [^>]*/>\\s*<DeployedTo ", farm);
                Assert.Contains("<Property name=\"AveReportCenterConfigureIIS\" value=\"True\" />", farm);
                Assert.Contains("Deployed successfully.", File.ReadAllText(Path.Combine(program.Bin, "Logs", "ReportCenterSolutionInstall.log")));

                StandInFarm.Run(program, "DocAve.SP2007.ReportCenter.SolutionInstall.exe", "Uninstall \"AveReportCenter.wsp\" false");

                Assert.DoesNotContain("avereportcenter.wsp", StandInFarm.Read(program));
            }
        }

        [Fact]
        public void ReportCenterSolutionInstallWithoutArgumentsLogsThatItsRuntimeIsIncomplete()
        {
            using (MonoProgram program = new MonoProgram())
            {
                StandInFarm.Run(program, "DocAve.SP2007.ReportCenter.SolutionInstall.exe", "");

                string log = File.ReadAllText(Path.Combine(program.Bin, "Logs", "ReportCenterSolutionInstall.log"));
                Assert.Contains("EmRuntime_X86.dll", log);
                Assert.Contains("The NorreZo_SP2007_ReportCenter.css is incomplete.", log);
            }
        }
    }
}
