/*
 * Holds the state for driving a load: its LoadConfig, a file handler from
 * DumpLoadFileHandler.GetInstance, a thread field with a kill flag, a pause flag read through
 * IsPause, and the last progress value.
 */
using System.Threading;
using System.Data.SqlClient;
using System.Security.Principal;
using Ralmeno.Common;
using Ralmeno.Agent;
using Ralmeno.AgentFS.Permissions;
using Ralmeno.DataTransfer;
using Ralmeno.DataTransfer_Network;
using Ralmeno.AgentFS;
using Ralmeno.SQLMerge;
using Ralmeno.AgentFS.Tools;
using Ralmeno.AgentFS.Permissions.Core;
using Ralmeno.AgentFS.Permissions.Ntfs;
using Ralmeno.AgentFS.Permissions.Share;
using Ralmeno.UserImpersonate;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 103701 $")]
    public class LoadController
    {
        static EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        LoadConfig mConfig;

        /// <summary>
        /// A private plain object, usable as a lock target that outside code cannot lock.
        /// </summary>
        object progressLock = new object();

        /// <summary>
        /// Kept per instance here, while DumpController keeps its handler in a static field.
        /// </summary>
        DumpLoadFileHandler mFileHandler = DumpLoadFileHandler.GetInstance();

        Thread t;
        bool killFlag = false;
        bool mIsPause = false;

        public bool IsPause
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return mIsPause; }
        }

        int mLastProgress = 0;
    }
}
