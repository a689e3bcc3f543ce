using System;
using System.Diagnostics;
using System.IO;
using System.Security;

namespace Program.Tests
{
    /// <summary>
    /// An install folder in a temp folder (bin, temp and its own Mono registry) in which a program
    /// built beside the tests is started under mono, as the agent or a user starts it.
    /// </summary>
    internal sealed class MonoProgram : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "prog-" + Guid.NewGuid().ToString("N"));
        public string Bin { get { return Path.Combine(Root, "bin"); } }
        public string Temp { get { return Path.Combine(Root, "temp"); } }
        public int ExitCode { get; private set; }

        public MonoProgram()
        {
            Directory.CreateDirectory(Bin);
            Directory.CreateDirectory(Temp);
        }

        /// <summary>Sets a string value under HKEY_LOCAL_MACHINE in this folder's Mono registry.</summary>
        public void SetKey(string key, string name, string value)
        {
            string dir = Path.Combine(Root, "registry", "LocalMachine", key.ToLowerInvariant().Replace('\\', '/'));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "values.xml"), "<values><value name=\"" + SecurityElement.Escape(name)
                + "\" type=\"string\">" + SecurityElement.Escape(value) + "</value></values>");
        }

        /// <summary>Copies files built beside the tests (assemblies the program loads) into bin.</summary>
        public void Lay(params string[] files)
        {
            foreach (string file in files)
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(Bin, file), true);
            }
        }

        /// <summary>Copies the program and the library into bin, runs it and returns what it printed.</summary>
        public string Run(string exe, string args, string input = null, params string[] env)
        {
            Lay(exe, "Ralmeno.dll");
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, exe) + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = Bin,
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(Root, "registry");
            for (int i = 0; i + 1 < env.Length; i += 2)
            {
                info.EnvironmentVariables[env[i]] = env[i + 1];
            }
            using (Process process = Process.Start(info))
            {
                try
                {
                    process.StandardInput.Write(input ?? string.Empty);
                    process.StandardInput.Close();
                }
                catch (IOException)
                {
                    // The program ended before it read all of its input.
                }
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                if (!process.WaitForExit(60000))
                {
                    process.Kill();
                    throw new TimeoutException(exe + " did not end");
                }
                ExitCode = process.ExitCode;
                return output + error.Result;
            }
        }

        public void Dispose()
        {
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
