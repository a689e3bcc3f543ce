using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace ElbeTix
{
    /// <summary>
    /// Puts assemblies into the global assembly cache, takes them out and looks them up, through
    /// the runtime's gacutil.
    /// </summary>
    public class AveGAC1Util
    {
        public void InstallAssembly(string path)
        {
            Run("-i \"" + path + "\"");
        }

        public void RemoveAssembly(string path)
        {
            Run("-u " + Path.GetFileNameWithoutExtension(path));
        }

        public bool IsHaveAssembly(string path)
        {
            return Run("-l " + Path.GetFileNameWithoutExtension(path)).IndexOf(Path.GetFileNameWithoutExtension(path) + ",", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static string Run(string args)
        {
            Process p = new Process();
            p.StartInfo.FileName = "gacutil";
            p.StartInfo.Arguments = args;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.CreateNoWindow = true;
            p.Start();
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            if (p.ExitCode != 0)
            {
                throw new InvalidOperationException("gacutil " + args + ": " + output);
            }
            return output;
        }
    }
}
