/*
 * Holds host and port arrays, an instance EvtaBex field and a process-wide static AGENTTYPE.
 */
using Ralmeno.Common;
using FileMigratorCommon;
using System.Runtime.CompilerServices;
namespace Ralmeno.AgentFileMigrator
{
    [AveVersion("$Revision: 104248 $")]
    public class GroupFileSender
    {
        EvtaBex mLog;
        public static int AGENTTYPE;
        private string[] mHost;
        private int[] mPort;

    }
}
