using System;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// A backup that cannot go on: its message says why.
    /// </summary>
    public class BackupException : Exception
    {
        public BackupException(string message) : base(message)
        {
        }
    }
}
