using System.IO;
using Ralmeno.Common;
using Xunit;

namespace Program.Tests
{
    public class CheckADUserAndGroupTests
    {
        // The agent's call: type, its account, that account's encrypted password, the name to check.
        private static string Args(string type, string name)
        {
            return type + " \"CORP\\admin\" \"" + new AveCrypto().Encrypt("secret") + "\" \"" + name + "\" \"\" \"\" \"\"";
        }

        [Fact]
        public void AUserOfADomainNoDirectoryAnswersForIsNotFound()
        {
            using (MonoProgram program = new MonoProgram())
            {
                program.Run("DocAveCheckADUserAndGroup.exe", Args("AgentCheckUser", "CORP\\jdoe"));

                Assert.Equal("Cannot Find the specified user", File.ReadAllText(Path.Combine(program.Temp, "CheckADUserAndGroup.ret")));
            }
        }

        [Fact]
        public void SearchingTheComputersForestWithoutADirectoryEndsInAnErrorResult()
        {
            using (MonoProgram program = new MonoProgram())
            {
                program.Run("DocAveCheckADUserAndGroup.exe", Args("AgentCheckUsers", "\\jdoe"));

                Assert.StartsWith("Error: ", File.ReadAllText(Path.Combine(program.Temp, "CheckADUserAndGroup.ret")));
            }
        }
    }
}
