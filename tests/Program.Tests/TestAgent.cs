using System.IO;

namespace Program.Tests
{
    /// <summary>
    /// Points a program's agent environment (ServiceEnvironment) at Root/agent, so that paths built
    /// with backslashes, which are plain file names without MONO_IOMAP, still land inside Root.
    /// </summary>
    internal static class TestAgent
    {
        // ServiceEnvironment.initialize() takes the root as two levels above the service's ImagePath.
        public static void SetRoot(ProgramRun run)
        {
            run.SetMachineKey(@"SYSTEM\CurrentControlSet\Services\DocAve Communication Service", "ImagePath",
                "\"" + Path.Combine(run.Root, "agent") + "\\bin\\Agent.exe\"");
            Directory.CreateDirectory(Path.Combine(run.Root, "agent", "data"));
        }
    }
}
