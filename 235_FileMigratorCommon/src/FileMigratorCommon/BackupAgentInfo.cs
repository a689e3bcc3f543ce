/*
 * Pairs a host name with an int port.
 */
using Ralmeno.Common;
using System.Runtime.CompilerServices;
namespace FileMigratorCommon
{
    [AveVersion("$Revision: 124625 $")]
    public class BackupAgentInfo
    {
        public string HostName;
        public int HostPort;

    }
}
