/*
 * Holds only instance fields: an EvtaBex, three strings and a CMReport.
 */
using Ralmeno.Common;

namespace Ralmeno.AgentContentReplicator_Native {
    public class KeepJobAliveThread {
        EvtaBex mLog;
        string mJobDir;
        string mJodId;
        string mWorkingDir;
        CMReport mReport;
    }
}
