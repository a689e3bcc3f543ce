/*
 * Names one agent endpoint by host name and port.
 */
using Microsoft.Office.Interop.Excel;

using Ralmeno.AgentFileMigrator;
using Ralmeno.Common;

namespace DocAveFileMigratorCommon
{
    [AveVersion("$Revision: 113886 $")]
    public class BackupAgentInfo
    {
        public string HostName;
        /// <summary>
        /// Stays 0 until it is set.
        /// </summary>
        public int HostPort;
    }
}
