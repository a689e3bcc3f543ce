using System;
using System.Text;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;
using System.Xml;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Resources;

namespace Ralmeno.Common
{
    ///<summary>
    /// Job result persistence class. User can store job process result into its local file, and then the job can send this file to the
    /// web server.
    ///</summary>
    [AveVersion ("$Revision: 123231 $")]
    public class JobResult
    {
        private static EvtaBex logger = EvtaBex.GetInstance (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The setter discards the value. The log is created on first read.
        /// </summary>
        [Obsolete ("Use EvtaBex instead of JobResult's mLog")]
        public EventLog mLog {
            get {
                if (myLog == null) {
                    myLog = new EventLog (ProductEnvironment.myProductEvent, ".", ProductEnvironment.myProductEvent + " JobResult");
                }
                return myLog;
            }
            set {
            }
        }
        ///<summary>
        ///The request type of the job, something like "job".
        ///</summary>
        public String mRequestType;

        ///<summary>
        ///The application type, could be "Voyager".
        ///</summary>
        public String mAgentType;


        ///<summary>
        /// The web server name for the job report to connect to.
        ///</summary>
        public String mServerName;

        ///<summary>
        /// The port of the web server listening on for the job report.
        ///</summary>
        public int mPort;

        public string mJobId = string.Empty;

        ///<summary>
        /// The agent's machine full name.
        ///</summary>
        public String mAgentFullName;

        public XmlDocument xDoc;

        private EventLog myLog;

        public int logLevel;

        //Details of failure data.
        private StreamWriter sw;

        /// <summary>
        /// String showing the path of result file
        /// </summary>
        public String fileUrl;
        private bool isAppend;

        public int siteNum;
        public int failedSiteNum;
        public int webNum;
        public int failedWebNum;
        public int listNum;
        public int failedListNum;
        public int itemNum;
        public int failedItemNum;
        public int folderNum;
        public int failedFolderNum;
        public long dataSize;

        /// <summary>
        /// A single element reused by WriteErrorMsg. Each call overwrites its message attribute.
        /// </summary>
        public XmlElement errorXml;

        ///<summary>Constructor function. Assigns request type and application type to its member.</summary>
        ///<param name="requestType">String value of the request type.</param>
        ///<param name="agentType">The application type, Voyager for Voyager Server for Sharepoint.</param>
        public JobResult (string requestType, string agentType)
        {
            xDoc = new XmlDocument ();
            errorXml = xDoc.CreateElement ("Error");
            mRequestType=requestType;
            mAgentType=agentType;
        }

        ///<summary>Initialize function. Create a file for storing the job result.</summary>
        ///<param name="filepath">The path of file to be created.</param>
        ///<param name="append">Whether to append content if the file already exists.</param>
        public void Initialize (String filepath, bool append)
        {
            SetLogJobid ();
            string funcName = "JobResult.Initialize:";

            try {

                // An existing file is deleted first, so append only has an effect when this delete
                // fails.
                if (File.Exists (filepath)) {
                    logger.Info (string.Format ("File {0} exists.", filepath));
                    File.Delete (filepath);
                }
            } catch (Exception e) {
                //If the file is always used by other process if will throw exception 
                //because the stream can't be opened.
                //Just log it 
                logger.Warn (string.Format ("Delete file error:{0}.", e.ToString ()));
            }

            // Failures are only logged. sw then stays null, and later writes log an error instead
            // of writing.
            try {
                fileUrl = filepath;
                isAppend = append;
                sw = new StreamWriter (fileUrl, isAppend, Encoding.UTF8);
                logger.Info (funcName + "Initialize successfully.");
            } catch (Exception e) {
                logger.Error (funcName + "Can not Initialize. Reason:", e);
            }
        }

        ///<summary>Initialize function. Create a file for storing the job result.</summary>
        ///<param name="filepath">The path of file to be created.</param>
        ///<param name="append">Whether to append content if the file already exists.</param>
        ///<param name="keepExist">Whether to delete file when file exist.</param>
        public void Initialize (String filepath, bool append, bool keepExist)
        {
            SetLogJobid ();
            string funcName = "JobResult.Initialize:";

            try {

                // With keepExist true the file is kept, and append decides whether new lines
                // follow the old ones.
                if (File.Exists (filepath) && !keepExist) {
                    logger.Info (string.Format ("File {0} exists.", filepath));
                    File.Delete (filepath);
                }
            } catch (Exception e) {
                //If the file is always used by other process if will throw exception 
                //because the stream can't be opened.
                //Just log it 
                logger.Warn (string.Format ("Delete file error:{0}.", e.ToString ()));
            }

            try {
                fileUrl = filepath;
                isAppend = append;
                sw = new StreamWriter (fileUrl, isAppend, Encoding.UTF8);
                logger.Info (funcName + "Initialize successfully.");
            } catch (Exception e) {
                logger.Error (funcName + "Can not Initialize. Reason:", e);
            }
        }

        ///<summary>Write the job result line to the output file.</summary>
        ///<param name="line">The result to be written to the file.</param>
        public void WriteJobResult (String line)
        {
            SetLogJobid ();
            string funcName = "JobResult.WriteJobResult:";

            try {
                sw.WriteLine (line);
                // Flushed after each line so the file holds every result written so far.
                sw.Flush ();
                if (logger.IsDebugEnabled) {
                    logger.Debug (funcName + "WriteJobResult line=" + line);
                }
            } catch (Exception e) {
                logger.Error (funcName + "Can not WriteJobResult line=" + line + ".Reason: ", e);
            }
        }

        ///<summary>
        /// write error message. when system is unable to support such item
        ///</summary>
        public void WriteErrorMsg (String msg)
        {
            SetLogJobid ();
            string funcName = "JobResult.WriteErrorMsg:";
            try {
                errorXml.SetAttribute ("message", msg);
                sw.WriteLine (errorXml.OuterXml);
                sw.Flush ();
                logger.Error (funcName + "WriteErrorMsg line=" + msg);
            } catch (Exception e) {
                logger.Error (funcName + "Can not write error message" + msg + ".Reason: ", e);
            }
        }

        ///<summary>Send to the result line to the web server. The server would receive this information and save it in the database.0
        ///</summary>
        ///<param name="status">The job's status: Completed (1) or Failed (-1).</param>
        ///<param name="resultMsg">every time send max result msg</param>
        public int SendJobResult (int status, List<string> resultMsg)
        {
            AveNetwork anet = null;
            SetLogJobid ();
            string funcName = "JobResult.SendJobResult:";
            // Without a server or port nothing is tried and -1 is returned.
            if ((mPort <= 0) || (mServerName == null)) {
                logger.Error ("{0} ServerName is null or port is incorrect.", new object[] { funcName });
                return -1;
            }
            // Up to 30 attempts, with a 55-second wait after each failure, which is about 27.5
            // minutes in all. Each attempt resends the whole report from the start.
            for (int i = 1; i <= 30; i++) {
                try {
                    // Connect to the net server.
                    anet = AveNetwork.Connect (mServerName, mPort);
                    // Send whole request.
                    String s = "<Request type=\"" + mRequestType + "\" agentType=\"" + mAgentType + "\"><Report agent=\"\" jobId=\"\" status=\"\" /></Request>";
                    // Request type and agent type are placed in the markup as they are. Agent, job
                    // id and status are set through the DOM, so they are escaped.
                    xDoc.LoadXml (s);
                    XmlElement e = (XmlElement)(xDoc.FirstChild.FirstChild);
                    e.Attributes["agent"].Value = mAgentFullName;
                    e.Attributes["jobId"].Value = mJobId;
                    e.Attributes["status"].Value = status.ToString ();
                    anet.SendMessage (xDoc.OuterXml);
                    // Send the counter, wait the counter for confirm.
                    byte[] buffer = {0x00};
                    // Blocks until the server sends one byte. Its value is only logged.
                    anet.ReceiveBinary (buffer, 0, 1);
                    if (logger.IsInfoEnabled) {
                        logger.Info ("{0}Have received server's confirmation.{1}", new object[] { funcName, Convert.ToString (buffer[0]) });
                    }
                    // Finishes the local result file before sending. Closing an already closed
                    // writer does nothing, so retries are unaffected.
                    if (sw != null) {
                        sw.Close ();
                    }
                    logger.Info ("Start to send result file.");

                    foreach (string result in resultMsg) {
                        // Send the message to server.
                        anet.SendMessage (result);
                    }

                    // Send END to request finish.
                    anet.SendMessage ("END");
                    logger.Info ("Have send result file.");
                    return 0;
                } catch (Exception e) {
                    logger.Warn ("{0} Failed to send job report to the net server. Reason:{1}", new object[] { funcName, e });
                    logger.Warn ("Wait for reConnection the {0} times", new object[] { i.ToString () });
                    Thread.Sleep (55000);
                } finally {
                    // Every attempt shuts its connection down, whether it succeeded or failed.
                    if (anet != null) {
                        anet.Shutdown ();
                    }
                }
            }
            return -1;
        }
        ///<summary>Send to every result line to the web server. 
        ///The server would receive this information and save it in the database.0
        ///</summary>
        ///<param name="status">The job's status: Completed (1) or Failed (-1).</param>
        public int SendJobResult (int status)
        {
            AveNetwork anet = null;
            StreamReader sr = null;
            SetLogJobid ();
            string funcName = "JobResult.SendJobResult:";
            if ((mPort <= 0) || (mServerName == null)) {
                logger.Error (funcName + "ServerName is null or port is incorrect");
                return -1;
            }
            for (int i = 1; i <= 30; i++) {
                try {
                    // Connect to the net server.
                    anet = AveNetwork.Connect (mServerName, mPort);
                    // Send whole request.
                    String s = "<Request type=\"" + mRequestType + "\" agentType=\"" + mAgentType + "\"><Report agent=\"\" jobId=\"\" status=\"\" /></Request>";
                    xDoc.LoadXml (s);
                    XmlElement e = (XmlElement)(xDoc.FirstChild.FirstChild);
                    e.Attributes["agent"].Value = mAgentFullName;
                    e.Attributes["jobId"].Value = mJobId;
                    e.Attributes["status"].Value = status.ToString ();
                    anet.SendMessage (xDoc.OuterXml);
                    // Send the counter, wait the counter for confirm.
                    byte[] buffer = {0x00};
                    anet.ReceiveBinary (buffer, 0, 1);
                    if (logger.IsInfoEnabled) {
                        logger.Info (funcName + "Have received server's confirmation." + Convert.ToString (buffer[0]));
                    }
                    // The writer must be closed before the file is opened for reading below, since
                    // it holds the file open for writing.
                    if (sw != null) {
                        sw.Close ();
                    }
                    logger.Info ("Start to send result file.");
                    sr = new StreamReader (fileUrl, Encoding.UTF8);
                    while (true) {
                        // A line that fails to be read or sent is logged, and the whole attempt
                        // is retried.
                        try {
                            s = sr.ReadLine ();
                            if (s == null) {
                                break;
                            }
                            // Send the message to server.
                            anet.SendMessage (s);
                        } catch (Exception ex) {
                            logger.Error (funcName + "Failed to send " + s + " to the net server. Reason:", ex);
                            throw;
                        }
                    }
                    // Send END to request finish.
                    anet.SendMessage ("END");
                    sr.Close ();
                    logger.Info ("Have send result file.");
                    return 0;
                } catch (Exception e) {
                    logger.Warn (funcName + "Failed to send job report to the net server. Reason:", e);
                    logger.Warn ("Wait for reConnection the " + i + " times");
                    Thread.Sleep (55000);
                } finally {
                    if (anet != null) {
                        anet.Shutdown ();
                    }
                    if (sr != null) {
                        sr.Close ();
                    }
                }
            }
            return -1;
        }

        ///<summary>Close the Connecter's output stream to the result file.</summary>
        public void Finish ()
        {
            // After this, WriteJobResult and WriteErrorMsg only log errors.
            string funcName = "JobResult.Finish:";
            try {
                if (sw != null) {
                    sw.Close ();
                }
            } catch (Exception e) {
                logger.Error (funcName + "Can not Finish. Reason:", e);
            }
        }

        private void SetLogJobid ()
        {
            // Tags later log lines with the current job id. Each public method calls this first
            // because mJobId can change after construction.
            logger.SetCurrentJobid (mJobId);
        }
    }
}
