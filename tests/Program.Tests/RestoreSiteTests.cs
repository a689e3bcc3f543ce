using System.IO;
using Xunit;

namespace Program.Tests
{
    public class RestoreSiteTests
    {
        [Fact]
        public void RestoreSiteRestoresTheBackupIntoTheWebApplication()
        {
            using (MonoProgram program = new MonoProgram())
            {
                string backup = Path.Combine(program.Temp, "site.bak");
                File.WriteAllText(backup, "<Site url=\"http://old/\"><Web title=\"Restored\" /></Site>");

                string output = StandInFarm.Run(program, "7RestoreSite.exe", "http://sp1/ http://sp1/sites/b \"" + backup + "\" True");

                Assert.StartsWith("true", output);
                Assert.Matches("<Site [^>]*url=\"http://sp1/sites/b\">\\s*<Web [^>]*title=\"Restored\"", StandInFarm.Read(program));
            }
        }

        [Fact]
        public void RestoreSiteOfAMissingBackupSaysFalseAndFallsBackToTheHostsStsadm()
        {
            using (MonoProgram program = new MonoProgram())
            {
                string common = Path.Combine(program.Root, "Common Files");
                Directory.CreateDirectory(Path.Combine(common, "Microsoft Shared", "web server extensions", "12", "BIN"));

                string output = StandInFarm.Run(program, "7RestoreSite.exe", "http://sp1/ http://sp1/sites/b \"" + Path.Combine(program.Temp, "none.bak") + "\" True",
                    "CommonProgramFiles", common);

                // stsadm.exe belongs to the SharePoint host, which is not here: starting it throws.
                Assert.StartsWith("false", output);
                Assert.Contains("stsadm.exe", output);
                Assert.DoesNotContain("sites/b", StandInFarm.Read(program));
            }
        }
    }
}
