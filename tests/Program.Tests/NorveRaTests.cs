using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Program.Tests
{
    public class NorveRaTests
    {
        [Fact]
        public void WithoutTheNativeRuntimeMainOnlyLogsTheFailure()
        {
            string root = Path.Combine(Path.GetTempPath(), "norvera-" + Guid.NewGuid());
            Directory.CreateDirectory(root);
            string[] args = { root, "http://127.0.0.1/sites/a", "Server=127.0.0.1;Database=x;Connect Timeout=1", "Design" };

            Type program = Assembly.Load("DocNorveRa").GetType("NorveRa.Program", true);
            program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { args });

            Assert.Contains("EmRuntime_X86.dll", File.ReadAllText(Path.Combine(root, "Log", "Log.txt")));
            Assert.False(Directory.Exists(Path.Combine(root, "Config")));
        }
    }
}
