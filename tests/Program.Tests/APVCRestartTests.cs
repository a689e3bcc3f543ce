using System.Diagnostics;
using System.IO;
using Xunit;

namespace Program.Tests
{
    // The program ends processes by name across the machine: its tests run alone, after the others.
    [CollectionDefinition("Processes ended by name", DisableParallelization = true)]
    public class ProcessesEndedByName
    {
    }

    [Collection("Processes ended by name")]
    public class APVCRestartTests
    {
        // A process named as the agent service (a copy of sleep), and the agent's service key.
        private static Process StartAgent(MonoProgram program)
        {
            program.SetKey(@"SYSTEM\CurrentControlSet\Services\DocAve Communication Service", "ImagePath",
                "\"" + program.Root + "\\bin\\DocAveAPVCService.exe\"");
            string agent = Path.Combine(program.Root, "DocAveAPVCService");
            File.Copy("/bin/sleep", agent, true);
            return Process.Start(agent, "60");
        }

        [Fact]
        public void RestartEndsTheAgentProcessOfTheGivenId()
        {
            using (MonoProgram program = new MonoProgram())
            using (Process agent = StartAgent(program))
            {
                program.Run("DocAveAPVCRestart20.exe", "-r " + agent.Id);

                Assert.True(agent.WaitForExit(10000));
            }
        }

        [Fact]
        public void AnAgentProcessOfAnotherIdIsLeftRunning()
        {
            using (MonoProgram program = new MonoProgram())
            using (Process agent = StartAgent(program))
            {
                try
                {
                    program.Run("DocAveAPVCRestart20.exe", "-h " + (agent.Id + 100000));

                    Assert.False(agent.HasExited);
                }
                finally
                {
                    agent.Kill();
                }
            }
        }
    }
}
