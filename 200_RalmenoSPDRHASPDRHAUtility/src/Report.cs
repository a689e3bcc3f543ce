using System;

namespace Ralmeno.SPDRHA.SPDRHAUtility
{
    using Ralmeno.Common;
    using System.IO;
    using System.Collections;


    /// <summary>
    /// 主要处理备份DB时的出错报告。
    /// </summary>
    [AveVersion("$Revision: 114824 $")]
    public class Report
    {
        /// <summary>
        /// The logger is public and static, so it is shared by every report.
        /// </summary>
        public static EvtaBex mLog;

        //to record failed db backup information.

        private String mPath;
        private String mJobId;

        private StreamWriter mJobWriter;//Record the whole job feedback.
        private StreamWriter mHeaderWriter;//Record the Header and the status of the Job.
        private StreamWriter sw;//For get the whole Job feedback.
        /// <summary>
        /// These counts are public and start at 0.
        /// </summary>
        public int mTotalBackupNode;
        public int mTotalFailedNode;
        public int mFinishedNodeCount;

        private string mRequestType;
        private string mAgentType;
        private string mAgentFullName;
        private string mServerName;
        private int mPort;

        /// <summary>
        /// An ArrayList holds items as object, so readers must cast.
        /// </summary>
        public ArrayList mDBInfos;
    }
}
