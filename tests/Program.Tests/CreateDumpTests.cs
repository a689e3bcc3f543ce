using System.Diagnostics;
using System.IO;
using Xunit;

namespace Program.Tests
{
    public class CreateDumpTests
    {
        [Fact]
        public void DumpOfARunningProcessEndsInItsOwnFailureMessageUnderMono()
        {
            using (MonoProgram program = new MonoProgram())
            {
                int pid = Process.GetCurrentProcess().Id;

                string output = program.Run("CreateDump.exe", "-pid " + pid + " -folder \"" + program.Temp + "\"");

                // The Windows system calls (kernel32, dbghelp) are not there: the catch logs it.
                Assert.Contains("Create Dump failed. Error:", output);
                Assert.Empty(Directory.GetFileSystemEntries(program.Temp));
            }
        }

        [Fact]
        public void AMissingDumpFolderIsReportedWithTheUsage()
        {
            using (MonoProgram program = new MonoProgram())
            {
                string folder = Path.Combine(program.Root, "missing");

                string output = program.Run("CreateDump.exe", "-pid 1 -folder \"" + folder + "\"");

                Assert.Contains("The dump folder does not exist. Folder:'" + folder + "'", output);
                Assert.Contains("Usage: CreateDump -pid <pid> [-full] [-folder xxxx]", output);
            }
        }
    }
}
