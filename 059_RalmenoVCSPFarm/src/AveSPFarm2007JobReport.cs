/*
 * Reports a backup or restore job's progress and final state as XML Request/Log strings sent
 * through Communication.SendMessage, and builds the job's result summary. AveSPFarm2007JobReport
 * tracks a 1-based node counter: each NextBackupNode call moves it forward and then runs
 * IncreaseProgress. IncreaseProgress holds the running percentage inside the current node's share
 * of 100 and caps it at 99, so only JobCompleted, JobCompletedWithError or JobFailed mark the end.
 * AveSPFarm2007JobResult wraps a JobResult, reads the vault server host and port from VCEnv.cfg
 * while it is constructed, and exposes the result counters as properties. WriteDRJobResultSummary
 * writes a Summary element, finishes the result and sends a status code worked out from the node
 * counts.
 */
using System;
using System.Text;
using System.Xml;
using System.Collections;
using Ralmeno.Common;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Builds each message by joining strings, so the Request and Log attribute layout lives in the
    /// string literals of each send method.
    /// </summary>
    [AveVersionAttribute("$Revision: 107404 $")]
    public class AveSPFarm2007JobReport
    {
        /// <summary>
        /// Log type codes: backup codes are in the 10s and restore codes in the 20s.
        /// JobCompletedWithError sends RESTORE_JOB_COMPLETEWITHERROR for both kinds of job.
        /// </summary>
        public  const string BACKUP_JOB_PROGRESS = "10";
        public const string BACKUP_JOB_COMPLETE = "11";
        public const string BACKUP_JOB_FAILED = "12";
        public const string RESTORE_JOB_PROGRESS = "20";
        public const string RESTORE_JOB_COMPLETE = "21";
        public const string RESTORE_JOB_FAILED = "22";
       public const string RESTORE_JOB_COMPLETEWITHERROR= "27";
        /// <summary>
        /// Set once in the constructor and written as the type and agentType attributes of every
        /// Request element.
        /// </summary>
        public string mRequestType;
        public string mAgentType;
        public string mJobId;
        public ServiceEnvironment env;
        /// <summary>
        /// Picks the backup or restore Log type code and the "Backing up"/"Restoring" wording in
        /// every message.
        /// </summary>
        public bool mIsBackupJob;
        public int mTotalBackupNode;
        public int mTotalFailedNode;
        /// <summary>
        /// Number of the node being processed, counted from 1. It only grows, and stays 0 until the
        /// first NextBackupNode call.
        /// </summary>
        private int mCurrentNode;
        /// <summary>
        /// Last percentage sent. IncreaseProgress keeps it within the current node's band and never
        /// lets it reach 100.
        /// </summary>
        private int mProgress;
        private Ralmeno.Common.EvtaBex mLog = Ralmeno.Common.EvtaBex.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region public functions

        /// <summary>
        /// Initializes its own ServiceEnvironment, whose mMyName becomes the agent attribute. If
        /// totalBackupNode is 0, no IncreaseProgress overload ever sends a progress message.
        /// </summary>
        public AveSPFarm2007JobReport(string jobId, int totalBackupNode ,bool isBackupJob)
        {
            mRequestType = "14";
            mAgentType = "131072";
            mJobId = jobId;
            env = new ServiceEnvironment();
            env.initialize();
            mIsBackupJob = isBackupJob;
            mTotalBackupNode = totalBackupNode;
            mTotalFailedNode = 0;
            mCurrentNode = 0;
        }

        /// <summary>
        /// Bumps the counter before reporting, so the new node's band is in force and progress is
        /// lifted to at least that band's lower bound.
        /// </summary>
        public void NextBackupNode()
        {
            mCurrentNode++;
            IncreaseProgress();
        }

        public void NextBackupNode(BackupNode node)
        {
            mCurrentNode++;
            IncreaseProgress(node);        
        }

        /// <summary>
        /// Adds one percentage point through IncreaseProgress(int).
        /// </summary>
        public void IncreaseProgress()
        {
            IncreaseProgress(1);
        }

        public void IncreaseProgress(BackupNode node)
        {
            IncreaseProgress(1, node);
        }

        /// <summary>
        /// Example with 4 nodes on node 2: the band is 25 to 50. A stored 10 plus 1 gives 11, which
        /// is raised to 25, and later calls climb by count up to 50. Integer division rounds the
        /// bounds down, so with 3 nodes node 1's band is 0 to 33.
        /// </summary>
        public void IncreaseProgress(int count)
        {
            if (mCurrentNode != 0 && mTotalBackupNode != 0)
            {
                mProgress = mProgress + count;
                int minProgress = 100 * (mCurrentNode - 1) / mTotalBackupNode;
                int maxProgress = 100 * (mCurrentNode) / mTotalBackupNode;

                // Pulls a value that is still below the band, left over from an earlier node, up
                // to the band's start.
                if (mProgress <= minProgress)
                {
                    mProgress = minProgress;
                }

                if (mProgress > maxProgress)
                {
                    mProgress = maxProgress;
                }

                // On the last node maxProgress is 100. This caps it at 99, so a progress message
                // never claims the job is finished.
                if (mProgress >= 100)
                {
                    mProgress = 99;
                }

                JobProgress(mProgress);
            }
            else if(mTotalBackupNode != 0)
            {
                mProgress = mProgress + count;
                int minProgress = 0;
                int maxProgress = 100 /mTotalBackupNode ;

                if (mProgress <= minProgress)
                {
                    mProgress = minProgress;
                }

                if (mProgress > maxProgress)
                {
                    mProgress = maxProgress;
                }

                if (mProgress >= 100)
                {
                    mProgress = 99;
                }

                JobProgress(mProgress);
            }
        }

        /// <summary>
        /// Same banding as IncreaseProgress(int), but sends the progress message that carries the
        /// node's name.
        /// </summary>
        public void IncreaseProgress(int count, BackupNode node)
        {
            if (mCurrentNode != 0 && mTotalBackupNode != 0)
            {
                mProgress = mProgress + count;
                int minProgress = 100 * (mCurrentNode - 1) / mTotalBackupNode;
                int maxProgress = 100 * (mCurrentNode) / mTotalBackupNode;

                if (mProgress <= minProgress)
                {
                    mProgress = minProgress;
                }

                if (mProgress > maxProgress)
                {
                    mProgress = maxProgress;
                }

                if (mProgress >= 100)
                {
                    mProgress = 99;
                }

                JobProgress(mProgress, node);
            }
            else if (mTotalBackupNode != 0)
            {
                mProgress = mProgress + count;
                int minProgress = 0;
                int maxProgress = 100 / mTotalBackupNode;

                if (mProgress <= minProgress)
                {
                    mProgress = minProgress;
                }

                if (mProgress > maxProgress)
                {
                    mProgress = maxProgress;
                }

                if (mProgress >= 100)
                {
                    mProgress = 99;
                }

                JobProgress(mProgress, node);
            }
        }

        /// <summary>
        /// Sends the backup or restore completion code with the fixed text "Completed". The message
        /// is logged at Info before it is sent.
        /// </summary>
        public void JobCompleted()
        {
            string message = "";

            if (mIsBackupJob)
            {
                message = "<Request type=\"" + mRequestType + "\"" + " agentType=\"" + mAgentType + "\"" + "><Log  type=\"" + BACKUP_JOB_COMPLETE + "\""
                     + " agent=\"" + env.mMyName +
                    "\"" + " jobId=\"" + mJobId +
                    "\"" + " message=\"" + "Completed" +
                    "\"" + " /></Request>";
            }
            else
            {
                message = "<Request type=\"" + mRequestType + "\"" + " agentType=\"" + mAgentType + "\"" + "><Log  type=\"" + RESTORE_JOB_COMPLETE + "\""
                    + " agent=\"" + env.mMyName +
                   "\"" + " jobId=\"" + mJobId +
                   "\"" + " message=\"" + "Completed" +
                   "\"" + " /></Request>";
            }

                    
            mLog.Log(JallaZa.Info, "PR_07JobReport00104", string.Format("Send Job Completed Message: {0}", message));
            Ralmeno.Common.Communication.SendMessage(env, message, false);
        }

        /// <summary>
        /// Both branches build the same string with code 27. Only the log text differs from
        /// JobCompleted.
        /// </summary>
        public void JobCompletedWithError()
        {
            string message = "";

            if (mIsBackupJob)
            {
                message = "<Request type=\"" + mRequestType + "\"" + " agentType=\"" + mAgentType + "\"" + "><Log  type=\"" + RESTORE_JOB_COMPLETEWITHERROR + "\""
                     + " agent=\"" + env.mMyName +
                    "\"" + " jobId=\"" + mJobId +
                    "\"" + " message=\"" + "Completed With Error" +
                    "\"" + " /></Request>";
            }
            else
            {
                message = "<Request type=\"" + mRequestType + "\"" + " agentType=\"" + mAgentType + "\"" + "><Log  type=\"" + RESTORE_JOB_COMPLETEWITHERROR + "\""
                    + " agent=\"" + env.mMyName +
                   "\"" + " jobId=\"" + mJobId +
                   "\"" + " message=\"" + "Completed With Error" +
                   "\"" + " /></Request>";
            }


            mLog.Log(JallaZa.Info, "PR_07JobReport00192", string.Format("Send Job Completed With Error Message: {0}", message));
            Ralmeno.Common.Communication.SendMessage(env, message, false);
        }

        /// <summary>
        /// Falls back to a generic failure text. It is escaped the same way as any caller-supplied
        /// text.
        /// </summary>
        public void JobFailed()
        {
            JobFailed("Job failed, please check Errors below.");
        }

        /// <summary>
        /// err is XML-escaped and then placed into the message attribute.
        /// </summary>
        public void JobFailed(string err)
        {
            string message = "";
            // SecurityElement.Escape turns <, >, &, " and ' into entities, so the text cannot end
            // the quoted message attribute early.
            err = System.Security.SecurityElement.Escape(err);

            if (mIsBackupJob)
            {
                message = "<Request type=\"" + mRequestType + "\"" + " agentType=\"" + mAgentType + "\"" + "><Log  type=\"" + BACKUP_JOB_FAILED + "\""
                    + " agent=\"" + env.mMyName +
                    "\"" + " jobId=\"" + mJobId +
                    "\"" + " message=\"" + err +
                    "\"" + " /></Request>";
            }
            else
            {
                message = "<Request type=\"" + mRequestType + "\"" + " agentType=\"" + mAgentType + "\"" + "><Log  type=\"" + RESTORE_JOB_FAILED + "\""
                   + " agent=\"" + env.mMyName +
                   "\"" + " jobId=\"" + mJobId +
                   "\"" + " message=\"" + err +
                    "\"" + " /></Request>";
            }

            // The failure is logged at Info level, like the other final-state messages, and then
            // sent.
            mLog.Log(JallaZa.Info, "PR_07JobReport00124", string.Format("Send Job Failed Message: {0}", message));
            Ralmeno.Common.Communication.SendMessage(env, message, false);

        }

        #endregion public functions

        #region private functions

        /// <summary>
        /// Puts the percentage in the message attribute. The message is logged only when debug is
        /// enabled, though the log call uses the Info level.
        /// </summary>
        private void JobProgress(int progress)
        {
            string message = "";

            if (mIsBackupJob)
            {
                message = message+ "<Request type=\"" + mRequestType + "\"" + " agentType=\"" + mAgentType + "\"" + "><Log  type=\"" + BACKUP_JOB_PROGRESS+"\""
                    + " agent=\"" + env.mMyName +
                    "\"" + " jobId=\"" + mJobId +
                    "\"" + " message=\"";
            }
            else
            {
                message = message + "<Request type=\"" + mRequestType + "\"" + " agentType=\"" + mAgentType + "\"" + "><Log  type=\"" + RESTORE_JOB_PROGRESS+"\""
                    + " agent=\"" + env.mMyName +
                    "\"" + " jobId=\"" + mJobId +
                    "\"" + " message=\"";
            }

            // Closes the attribute that was left open above, with the number as its value.
            message = message + progress.ToString() + "\" /></Request>";
            if (mLog.IsDebugEnabled)
            {
                mLog.Log(JallaZa.Info, "PR_07JobReport00142", string.Format("Send Job Progress Message: {0}", message));
            }
            Ralmeno.Common.Communication.SendMessage(env, message, false);
        }

        /// <summary>
        /// Adds a nodeName attribute holding "Backing up node: " or "Restoring node: " followed by
        /// the node's name.
        /// </summary>
        private void JobProgress(int progress, BackupNode node)
        {
            string message = "";
            // Reads the name through the Node type. The cast needs the node to be a Node at run
            // time.
            string nodeName = ((Node)node).Name.ToString();

            // Turns an ampersand into &amp; so a name such as "A&B" still gives well-formed
            // attribute XML.
            if (nodeName.Contains("&"))
            {
                nodeName = nodeName.Replace("&", "&amp;");
            }

            if (mIsBackupJob)
            {
                message = message + "<Request type=\"" + mRequestType + "\"" + " agentType=\"" + mAgentType + "\"" + "><Log  type=\"" + BACKUP_JOB_PROGRESS + "\""
                    + " agent=\"" + env.mMyName +
                    "\"" + " nodeName=" +"\"" + "Backing up node: " + nodeName +
                    "\"" + " jobId=\"" + mJobId +
                    "\"" + " message=\"";
            }
            else
            {
                message = message + "<Request type=\"" + mRequestType + "\"" + " agentType=\"" + mAgentType + "\"" + "><Log  type=\"" + RESTORE_JOB_PROGRESS+"\""
                    + " agent=\"" + env.mMyName +
                    "\"" + " nodeName=" +"\"" + "Restoring node: " + nodeName +
                    "\"" + " jobId=\"" + mJobId +
                    "\"" + " message=\"";
            }
            message = message + progress.ToString() + "\" /></Request>";
            if (mLog.IsDebugEnabled)
            {
                mLog.Log(JallaZa.Info, "PR_07JobReport00142", string.Format("Send Job Progress Message: {0}", message));
            }
            Ralmeno.Common.Communication.SendMessage(env, message, false);
        }
        #endregion private functions
    }

    /// <summary>
    /// Collects per-job counts and sizes in a JobResult and turns them into a Summary XML line plus
    /// a status code.
    /// </summary>
    public class AveSPFarm2007JobResult
    {
        private static Ralmeno.Common.EvtaBex mLog = Ralmeno.Common.EvtaBex.GetInstance(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Backs every counter property. The get and set accessors read and write its fields
        /// directly.
        /// </summary>
        private JobResult mResult;

        public int SiteCount
        {
            get
            {
                return mResult.siteNum;
            }
            set
            {
                mResult.siteNum = value;
            }
        }

        public int FailedSites
        {
            get
            {
                return mResult.failedSiteNum;
            }
            set
            {
                mResult.failedSiteNum = value;
            }
        }

        public int WebCount
        {
            get
            {
                return mResult.webNum;
            }
            set
            {
                mResult.webNum = value;
            }
        }

        public int FailedWebs
        {
            get
            {
                return mResult.failedWebNum;
            }
            set
            {
                mResult.failedWebNum = value;
            }
        }

        /// <summary>
        /// Shares webNum with WebCount, and FailedSubsites shares failedWebNum with FailedWebs, so
        /// setting one also changes the other.
        /// </summary>
        public int SubsiteCount
        {
            get
            {
                return mResult.webNum;
            }
            set
            {
                mResult.webNum = value;
            }
        }

        public int FailedSubsites
        {
            get
            {
                return mResult.failedWebNum;
            }
            set
            {
                mResult.failedWebNum = value;
            }
        }

        public int ListCount
        {
            get
            {
                return mResult.listNum;
            }
            set
            {
                mResult.listNum = value;
            }
        }

        public int FailedLists
        {
            get
            {
                return mResult.failedListNum;
            }
            set
            {
                mResult.failedListNum = value;
            }
        }

        public int ItemCount
        {
            get
            {
                return mResult.itemNum;
            }
            set
            {
                mResult.itemNum = value;
            }
        }

        public int FailedItems
        {
            get
            {
                return mResult.failedItemNum;
            }
            set
            {
                mResult.failedItemNum = value;
            }
        }

        /// <summary>
        /// Set in bytes by callers. WriteDRJobResultSummary overwrites it with whole megabytes.
        /// </summary>
        public long DataSize
        {
            get
            {
                return mResult.dataSize;
            }
            set
            {
                mResult.dataSize = value;
            }
        }

        /// <summary>
        /// Maps a FEW agent key to a byte size that Convert.ToInt64 must accept. The keys appear in
        /// the summary after "FEW agent".
        /// </summary>
        public Hashtable FEWSizeTable;
        /// <summary>
        /// Both sizes are in bytes until the summary shifts them down to megabytes in place.
        /// </summary>
        public long TotalDBSize;
        public long TotalIndexSize;
        public int TotalNodeNum;
        public int TotalFailedNodeNum;
        /// <summary>
        /// Written unchanged as the Summary element's option attribute.
        /// </summary>
        public string option = string.Empty;

        /// <summary>
        /// Passes type straight to JobResult with the same agent type the job report uses. Init
        /// runs last and throws if the config cannot be read.
        /// </summary>
        public AveSPFarm2007JobResult(string jobId, string type)
        {
            mResult = new JobResult(type, "131072");
            mResult.mJobId = jobId;
            this.FEWSizeTable = new Hashtable();
            Init();
        }

        /// <summary>
        /// Chooses the JobResult type "79" for backup and "80" for restore.
        /// </summary>
        public AveSPFarm2007JobResult(string jobId, bool isBackup)
        {
            if (isBackup)
            {
                mResult = new JobResult("79", "131072");
            }
            else
            {
                mResult = new JobResult("80", "131072");
            }
            mResult.mJobId = jobId;
            this.FEWSizeTable = new Hashtable();
            Init();
        }

        /// <summary>
        /// Passes the result file path and append flag on to JobResult.Initialize.
        /// </summary>
        public void Initialize(string filepath, bool append)
        {
            mResult.Initialize(filepath, append);
        }

        public void WriteDRJobResult(string xml)
        {
            mResult.WriteJobResult(xml);
        }

        public void WriteDRJobErrorMsg(string errMsg)
        {
            mResult.WriteErrorMsg(errMsg);
        }

        /// <summary>
        /// Copies a UTF-8 file into the result line by line. It stops at end of file or at the
        /// first empty line, so lines after a blank are not copied.
        /// </summary>
        public void AppendJobResultFile(string filePath)
        {
            try
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(filePath, System.Text.Encoding.UTF8))
                {
                    string contents = null;
                    while (true)
                    {
                        contents = sr.ReadLine();
                        if (contents == null || contents == "")
                        {
                            break;
                        }
                        mResult.WriteJobResult(contents);
                    }
                    sr.Close();
                }
                } catch (System.Exception e)
            {
                mLog.Log(JallaZa.Warning, "PR_07JobReport00249", filePath, e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Order matters: the Summary is written, then Finish runs, then the status is sent.
        /// </summary>
        public void WriteDRJobResultSummary()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement element = doc.CreateElement("Summary");

            element.SetAttribute("option", option);
            element.SetAttribute("componentCount", this.TotalNodeNum.ToString());
            element.SetAttribute("failedComponent", this.TotalFailedNodeNum.ToString());
            element.SetAttribute("siteCount", this.SiteCount.ToString());
            element.SetAttribute("failedSites", this.FailedSites.ToString());
            element.SetAttribute("subsiteCount", this.SubsiteCount.ToString());
            element.SetAttribute("failedSubsites", this.FailedSubsites.ToString());
            element.SetAttribute("listCount", this.ListCount.ToString());
            element.SetAttribute("failedLists", this.FailedLists.ToString());
            element.SetAttribute("itemCount", this.ItemCount.ToString());
            element.SetAttribute("failedItems", this.FailedItems.ToString());

            // Shifting right by 20 divides by 1,048,576 and drops the fraction: 1,500,000 bytes
            // becomes 1 MB and 900,000 becomes 0, which prints as "< 1". The field itself keeps
            // the MB value afterwards.
            this.DataSize = this.DataSize >> 20;
            if (this.DataSize < 1)
            {
                element.SetAttribute("dataSize", string.Format("total {0} MB data", " < 1")); 
            }
            else
            {
                element.SetAttribute("dataSize", string.Format("total {0} MB data", this.DataSize.ToString())); 
            }
            
            
            this.TotalDBSize = this.TotalDBSize >> 20;
            if (this.TotalDBSize < 1)
            {
                element.SetAttribute("totalDBSize", string.Format("{0} MB DB", " < 1 "));
            } else
            {
                element.SetAttribute("totalDBSize", string.Format("{0} MB DB", this.TotalDBSize.ToString()));
            }

            this.TotalIndexSize = this.TotalIndexSize >> 20;
            if (this.TotalIndexSize < 1)
            {
                element.SetAttribute("totalIndexSize", string.Format("{0} MB SharePoint Index", " < 1 "));
            } else
            {
                element.SetAttribute("totalIndexSize", string.Format("{0} MB SharePoint Index", this.TotalIndexSize.ToString()));
            }

            string fewData = string.Empty;
            long totalFew = 0;
            int fewCount = 0;
            bool tmpLess = false;
            // Each entry is shifted to MB, added to totalFew and listed as "N MB on FEW agent K".
            // A comma follows every entry but the last, e.g. "5 MB on FEW agent A,3 MB on FEW
            // agent B". Hashtable order is not fixed.
            foreach (DictionaryEntry myDE in this.FEWSizeTable)
            {
                long size = Convert.ToInt64(myDE.Value) >> 20;
                totalFew += size;
                fewData += string.Format("{0} MB on FEW agent {1}", size.ToString(), myDE.Key.ToString());
                tmpLess = true;
                fewCount++;
                if (this.FEWSizeTable.Count > fewCount ){
                    fewData += ",";
                }
            }
            if (this.FEWSizeTable.Count == 0)
            {
                fewData += "No FEW data";
            }

            // All values are in MB here. For example, 100 - 60 - 20 - 15 = 5 MB of other data.
            long otherData = this.DataSize - this.TotalDBSize - this.TotalIndexSize - totalFew;

            // When there are entries but their total is under 1 MB, the text from the first "MB"
            // onward is kept behind "< 1 ". So "0 MB on FEW agent A" becomes "< 1 MB on FEW agent
            // A". Only the first entry's number is replaced.
            if (totalFew < 1)
            {
                if (tmpLess)
                {
                    fewData = "< 1 " + fewData.Substring(fewData.IndexOf("MB"));
                }
            }
            element.SetAttribute("totalFEWSize", fewData);

            // A negative remainder also prints as "< 1".
            if (otherData < 1)
            {
                element.SetAttribute("otherDataSize", string.Format("{0} MB other data", " < 1 "));
            } else
            {
                element.SetAttribute("otherDataSize", string.Format("{0} MB other data", otherData));
            }


            // The element is never attached to doc. Only its serialized text is used.
            string xml = element.OuterXml;

            this.mResult.WriteJobResult(xml);
            this.mResult.Finish();
            // Status: 0 when there are no nodes or none failed, 1 when every node failed, and 2
            // otherwise. For example, 5 nodes with 2 failed gives 2.
            int result = 0;
            if (TotalNodeNum == 0)
            {
                result = 0;
            }
            else if (TotalFailedNodeNum == 0)
            {
                result = 0;
            }
            else if (TotalFailedNodeNum == TotalNodeNum)
            {
                result = 1;
            }
            else
            {
                result = 2;
            }
            this.mResult.SendJobResult(result);
        }

        /// <summary>
        /// Sends a caller-chosen status and returns whatever JobResult.SendJobResult returns.
        /// </summary>
        public int SendJobResult(int status)
        {
            return mResult.SendJobResult(status);
        }

        /// <summary>
        /// Loads data\VCEnv.cfg under the environment's root directory and takes host and port from
        /// the first VaultServer element.
        /// </summary>
        private void Init()
        {
            try
            {
                ServiceEnvironment env = new ServiceEnvironment();
                env.initialize();
                XmlDocument doc = new XmlDocument();
                doc.Load(env.mRootDir + "\\data\\VCEnv.cfg");
                mResult.mAgentFullName = env.mMyFullName;
                mResult.mServerName = doc.DocumentElement.GetElementsByTagName("VaultServer")[0].Attributes["host"].Value;
                mResult.mPort = int.Parse(doc.DocumentElement.GetElementsByTagName("VaultServer")[0].Attributes["port"].Value);
            } catch (Exception e)
            {
                mLog.Log(JallaZa.Warning, "PR_07JobReport00278", e.Message, e.Message, e.StackTrace);
                throw new APException("AveSPFarm2007JobResult.Init() Exception: {0}", e.Message);
            }
        }
    }
}
