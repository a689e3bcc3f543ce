/*
 * Holds report state for a job: path, job id, three StreamWriters, node counts, request, agent and
 * server details, and an ArrayList of database info.
 */
using System.Collections;
using System.IO;
using System.Data.SqlClient;
using Ralmeno.Common;
using Ralmeno.SPDR2007HAUtility;

namespace Ralmeno.SPDR2007HA
{
    [AveVersionAttribute("$Revision: 103700 $")]
    public class Report
    {
        /// <summary>
        /// mLog is public here, unlike in other classes, so any code can read or replace it.
        /// </summary>
        public static EvtaBex mLog = EvtaBex.Instance;

        private string mPath;
        private string mJobId;
        private StreamWriter mJobWriter;
        private StreamWriter mHeaderWriter;

        /// <summary>
        /// All three writers are null until assigned, so each must be opened before it is written
        /// to.
        /// </summary>
        private StreamWriter sw = null;

        public int mTotalBackupNode;
        public int mTotalFailedNode;
        public int mFinishedNodeCount;

        private string mRequestType;
        private string mAgentType;
        private string mAgentFullName;
        private string mServerName;
        private int mPort;

        public ArrayList mDBInfos;
    }
}
