using System.IO;

namespace Program.Tests
{
    /// <summary>Points a program's agent environment (ServiceEnvironment) at the run's temp root.</summary>
    internal static class TestAgent
    {
        // TODO(service branch): the key and value ServiceEnvironment.initialize() reads its root from.
        public static void SetRoot(ProgramRun run)
        {
            run.SetMachineKey(@"SYSTEM\CurrentControlSet\Services\Ralmeno Agent Service", "ImagePath",
                "\"" + run.Root + "\\bin\\Agent.exe\"");
            Directory.CreateDirectory(Path.Combine(run.Root, "data"));
        }
    }
}
