using System;
using System.IO;

namespace Ralmeno.Common
{
    /// <summary>
    /// Where the agent is installed: its programs run from CommPath\bin.
    /// </summary>
    public static class AveEnvironment
    {
        public static string CommPath
        {
            get { return Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/')); }
        }
    }
}
