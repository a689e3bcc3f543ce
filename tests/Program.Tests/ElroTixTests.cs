using System;
using System.IO;
using Xunit;

namespace Program.Tests
{
    public class ElroTixTests
    {
        [Fact]
        public void ElroTixDeletesTheTimerJobsOfTheSolution()
        {
            using (MonoProgram program = new MonoProgram())
            {
                StandInFarm.Run(program, "ElroTix.exe", "", "MONO_EVENTLOG_TYPE", "local:" + Path.Combine(program.Root, "eventlog"));

                Assert.DoesNotContain("weldetor.wsp", StandInFarm.Read(program));
                Assert.Contains("name=\"Other job\"", StandInFarm.Read(program));
            }
        }

        [Fact]
        public void ElroTixOutsideAFarmWritesTheFailureToTheEventLog()
        {
            using (MonoProgram program = new MonoProgram())
            {
                string eventLog = Path.Combine(program.Root, "eventlog");

                program.Lay("Microsoft.SharePoint.dll");
                program.Run("ElroTix.exe", "", null, "SPSTANDIN_FARM", Path.Combine(program.Temp, "none.xml"), "MONO_EVENTLOG_TYPE", "local:" + eventLog);

                string entries = string.Join("\n", Array.ConvertAll(Directory.GetFiles(Path.Combine(eventLog, "Ralmeno")), File.ReadAllText));
                Assert.Contains("UninstallWSP :Object reference not set to an instance of an object", entries);
            }
        }
    }
}
