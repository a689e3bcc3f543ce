using System.Diagnostics;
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

        // The host's stsadm.exe, as a script in its BIN folder: it writes down its arguments, writes
        // 100000 characters to its error stream (given up after 10 seconds while nobody reads them)
        // and fails.
        static string Stsadm(MonoProgram program)
        {
            string common = Path.Combine(program.Root, "Common Files");
            string bin = Path.Combine(common, "Microsoft Shared", "web server extensions", "12", "BIN");
            Directory.CreateDirectory(bin);
            File.WriteAllText(Path.Combine(bin, "stsadm.exe"), "#!/bin/sh\necho \"$@\" > args.txt\ntimeout 10 sh -c 'head -c 100000 /dev/zero | tr \"\\0\" e >&2'\nexit 1\n");
            Process.Start("chmod", "+x \"" + Path.Combine(bin, "stsadm.exe") + "\"").WaitForExit();
            return common;
        }

        [Fact]
        public void RestoreSiteOverAnExistingSiteWithoutOverwriteFallsBackWithoutOverwrite()
        {
            using (MonoProgram program = new MonoProgram())
            {
                File.WriteAllText(Path.Combine(program.Temp, "site.bak"), "<Site url=\"http://old/\"><Web title=\"Restored\" /></Site>");
                string common = Stsadm(program);

                string output = StandInFarm.Run(program, "7RestoreSite.exe", "http://sp1/ http://sp1/sites/a \"" + Path.Combine(program.Temp, "site.bak") + "\" False",
                    "CommonProgramFiles", common);

                Assert.StartsWith("false", output);
                string args = File.ReadAllText(Path.Combine(common, "Microsoft Shared", "web server extensions", "12", "BIN", "args.txt"));
                Assert.Contains("-o restore -url http://sp1/sites/a -filename", args);
                Assert.DoesNotContain("-overwrite", args);
            }
        }

        [Fact]
        public void RestoreSiteKeepsAllTheFallbacksErrorOutput()
        {
            using (MonoProgram program = new MonoProgram())
            {
                string common = Stsadm(program);

                StandInFarm.Run(program, "7RestoreSite.exe", "http://sp1/ http://sp1/sites/b \"" + Path.Combine(program.Temp, "none.bak") + "\" True",
                    "CommonProgramFiles", common);

                Assert.Equal(1, program.ExitCode);
                Assert.Contains(new string('e', 100000), File.ReadAllText(Path.Combine(common, "Microsoft Shared", "web server extensions", "12", "BIN", "01OutPut.txt")));
            }
        }
    }
}
