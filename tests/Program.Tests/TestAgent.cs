using System.IO;

namespace Program.Tests
{
    /// <summary>
    /// Points a program's agent environment (ServiceEnvironment) at Root/agent, so that paths built
    /// with backslashes, which are plain file names without MONO_IOMAP, still land inside Root.
    /// </summary>
    internal static class TestAgent
    {
        // TODO(service branch): the key and value ServiceEnvironment.initialize() reads its root from.
        public static void SetRoot(ProgramRun run)
        {
            run.SetMachineKey(@"SYSTEM\CurrentControlSet\Services\Ralmeno Agent Service", "ImagePath",
                "\"" + Path.Combine(run.Root, "agent") + "\\bin\\Agent.exe\"");
            Directory.CreateDirectory(Path.Combine(run.Root, "agent", "data"));
        }
    }
}
