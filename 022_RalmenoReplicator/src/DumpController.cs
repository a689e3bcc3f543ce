/*
 * Holds the state for driving a dump: its DumpConfig, a pause flag read through IsPause, a public
 * dump directory, a state value, and progress and total counters.
 */
using System.Data.SqlClient;
using Ralmeno.Common;
using Ralmeno.Agent;
using Ralmeno.AgentFS.Tools;
using Ralmeno.DataTransfer;
using Ralmeno.AgentFS;
using Ralmeno.AgentFS.Permissions;
using Ralmeno.AgentFS.Permissions.Core;
using Ralmeno.Replicator;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 103701 $")]
    public class DumpController
    {
        private static EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        DumpConfig mConfig;

        bool mIsPause = false;

        public string mDumpDir;

        public bool IsPause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mIsPause; }
        }

        long mState = 0;
        int mLastProgress = 0;
        int mTotal = 0;

        /// <summary>
        /// Static, so the handler from DumpLoadFileHandler.GetInstance is fetched once for the
        /// class and shared by every controller.
        /// </summary>
        static DumpLoadFileHandler mFileHandler = DumpLoadFileHandler.GetInstance();
    }
}
