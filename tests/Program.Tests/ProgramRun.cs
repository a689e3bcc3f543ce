using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Program.Tests
{
    /// <summary>
    /// Starts a built program under mono as its start command does, in a copy of its bin folder
    /// inside a temp folder, with its own registry, farm file and working folder.
    /// </summary>
    internal sealed class ProgramRun : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "prun-" + Guid.NewGuid().ToString("N"));
        public readonly Dictionary<string, string> Env = new Dictionary<string, string>();
        public string Bin { get { return Path.Combine(Root, "bin"); } }

        /// <summary>Copies projects/&lt;project&gt;'s build output (same configuration as the tests) to Root/bin.</summary>
        public ProgramRun(string project)
        {
            DirectoryInfo testBin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
            string configuration = testBin.Parent.Name;
            string repo = testBin.Parent.Parent.Parent.Parent.Parent.FullName;
            CopyDir(Path.Combine(repo, "projects", project, "bin", configuration, testBin.Name), Bin);
            Directory.CreateDirectory(Path.Combine(Root, "work"));
            Env["MONO_REGISTRY_PATH"] = Path.Combine(Root, "registry");
        }

        public static string StubOutput(string stub, string file)
        {
            DirectoryInfo testBin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
            string repo = testBin.Parent.Parent.Parent.Parent.Parent.FullName;
            return Path.Combine(repo, "stubs", stub, "bin", testBin.Parent.Name, testBin.Name, file);
        }

        /// <summary>Writes one string value under HKEY_LOCAL_MACHINE in Mono's registry layout.</summary>
        public void SetMachineKey(string key, string name, string value)
        {
            string dir = Path.Combine(Env["MONO_REGISTRY_PATH"], "LocalMachine", key.ToLowerInvariant().Replace('\\', '/'));
            Directory.CreateDirectory(dir);
            System.Xml.Linq.XElement values = new System.Xml.Linq.XElement("values",
                new System.Xml.Linq.XElement("value", new System.Xml.Linq.XAttribute("name", name),
                    new System.Xml.Linq.XAttribute("type", "string"), value));
            values.Save(Path.Combine(dir, "values.xml"));
        }

        /// <summary>Runs mono Root/bin/exe args in Root/work and returns its exit code.</summary>
        public int Start(string exe, string args)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, exe) + "\" " + args);
            info.UseShellExecute = false;
            info.WorkingDirectory = Path.Combine(Root, "work");
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            // Only the run's own settings decide the path mapping.
            info.EnvironmentVariables.Remove("MONO_IOMAP");
            foreach (KeyValuePair<string, string> e in Env)
            {
                info.EnvironmentVariables[e.Key] = e.Value;
            }
            using (Process p = Process.Start(info))
            {
                var error = p.StandardError.ReadToEndAsync();
                Output = p.StandardOutput.ReadToEnd();
                if (!p.WaitForExit(60000))
                {
                    p.Kill();
                    throw new TimeoutException(exe + " did not end");
                }
                Output += error.Result;
                return p.ExitCode;
            }
        }

        public string Output { get; private set; }

        private static void CopyDir(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from))
            {
                File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            }
        }

        public void Dispose()
        {
            try { Directory.Delete(Root, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
