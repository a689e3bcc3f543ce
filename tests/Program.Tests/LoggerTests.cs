using System;
using System.IO;
using Ralmeno.Common;
using Xunit;

namespace Program.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void LogWritesIdAndArgumentsToTheNamedFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "evtabex-" + Guid.NewGuid() + ".log");
            EvtaBex.LoadLogFile(file);
            EvtaBex.GetInstance(typeof(LoggerTests)).Log(JallaZa.Warn, "Log001", "first", 2);
            string text = File.ReadAllText(file);
            Assert.Contains("[Warn] LoggerTests: [Log001]\tfirst\t2", text);
        }
    }
}
