using System.IO;
using Xunit;

namespace Program.Tests
{
    public class RemoveListTests
    {
        [Fact]
        public void RemoveListCannotClearTheFlagsWithoutItsContentDatabaseAndKeepsTheList()
        {
            using (MonoProgram program = new MonoProgram())
            {
                string output = StandInFarm.Run(program, "RemoveList.exe", "http://sp1/sites/a Tasks");

                Assert.Contains("Unknown error:Can not find the specified list\nWeb Url:http://sp1/sites/a\nList Title:Tasks", output);
                Assert.Contains("<List title=\"Tasks\"", StandInFarm.Read(program));
            }
        }

        [Fact]
        public void RemoveListWithOneArgumentPrintsTheUsage()
        {
            using (MonoProgram program = new MonoProgram())
            {
                string output = StandInFarm.Run(program, "RemoveList.exe", "http://sp1/sites/a");

                Assert.Contains("Parameters are incorrect!", output);
                Assert.Contains("Usage:RemoveList.exe WebUrl ListTitle", output);
            }
        }
    }
}
