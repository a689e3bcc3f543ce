using System;
using System.Threading;
using System.Text;
using System.Diagnostics;
using System.Xml;
using System.IO;
using System.IO.IsolatedStorage;
using System.Net.Sockets;
using System.Reflection;
using System.Security;

namespace Ralmeno.Common
{
	///<summary>
	/// Job report class. This class should be instantiated when a Connector started. A connector can use it to report to the web server for the job process and
	/// job state.
	///</summary>
	[AveVersion ("$Revision: 90939 $")]
	public class JobReport
	{
		private static EvtaBex logger = EvtaBex.GetInstance ( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		[Obsolete ("Use EvtaBex instead of JobReport's mLog")]
		public EventLog mLog {
			get {
				if (myLog == null) {
					// The setter discards the value. The log is created on first read.
					myLog = new EventLog (ProductEnvironment.myProductEvent, ".", ProductEnvironment.myProductEvent + " JobReport");
				}
				return myLog;
			}
			set {
			}
		}
		///<summary>
		/// indicates if this job is for test run
		///</summary>
		public bool IsTestRun;

		///<summary>
		/// there is only one directory for each agent, and all the jobs are in this directory(sub). 
		///</summary>
		public String mWorkingDir;
		///<summary>
		/// job id.
		///</summary>
		public string mJobId = "";

		///<summary>
		///The job progress, from 0 (started) to 100 (complete). It will be set in different connector function (Back up, restore, migration).
		///</summary>
		public int mProgress;
		///<summary>
		///The reason for the job failure.
		///</summary>
		public String mFailedReason;
		///<summary> Timeout to connect to the web server. Default is 60 seconds.</summary>
		public int mTimeOut = 60;
		/// <summary>
		/// MinValue makes the first UpdateJobProgress call send at once.
		/// </summary>
		private DateTime mLastUpdateTime = DateTime.MinValue;
		/// <summary>
		/// 1: success, others: -1
		/// </summary>
		public int mState;
		public string mErrorMsg;

		///<summary>
		/// The web server name to connect to.
		///</summary>
		public String mServerName;
		///<summary>
		/// The port on which the web server is listen to.
		///</summary>
		public int mPort;

		///<summary>
		/// The job request type, Job.
		///</summary>
		public String mRequestType;

		///<summary>
		/// The application type, Voyager in Voyager Server for Sharepoint.
		///</summary>
		public String mAgentType;
		public XmlDocument xDoc;

		///<summary>
		///The agent's computer full name.
		///</summary>
		public String mAgentFullName;

		/// <summary>
		/// KillingJob does not look for the stop file until 6 seconds after construction.
		/// </summary>
		private DateTime nextAccessTime = DateTime.Now.AddSeconds (6);
		private EventLog myLog;

		///<summary>
		/// The progress result class. This is the object to store the result lines while doing the job. 
		/// It stores the result in a file with format defined in <see cref="JobResult" />. and send it to the web server.
		///</summary>
		public JobResult mResult;


		///<summary>job server flag(get report server). this is phsiscal Id </summary>
		public long mServerFlag = 0;

		///<summary> 
		///server  address, used to send report to back cache
		///</summary>
		public string mAgentAddress;
		///<summary>
		///server port , used to send report to back cache
		///</summary>
		public int mAgentPort;
		///<summary>
		/// Event level specifying the error event.
		///</summary>
		public const int ERROR_EVENT=-2000;
		///<summary>
		/// Event level specifying the warning event.
		///</summary>
		public const int WARNING_EVENT=-1000;
		///<summary>
		/// Event level specifying the job info.
		///</summary>
		public const int INFO_EVENT=0;
		///<summary>
		/// Event level specifying the debug event.
		///</summary>
		public const int DEBUG_EVENT=1000;
		///<summary>
		/// The job progress type.
		///</summary>
		public const String JOB_PROGRESS="10";

		///<summary>
		/// The job completed type.
		///</summary>
		public const String JOB_COMPLETE="11";
		///<summary>
		/// The job failed type.
		///</summary>
		public const String JOB_FAILED="12";

		/// <summary>
		/// job error event
		/// </summary>
		public const String JOB_ERROR_EVENT="1";
		/// <summary>
		/// job warning
		/// </summary>
		public const String JOB_WARNING_EVENT="2";

		///<summary>Constructor function for Job Report. The two arguments should be <see cref="JobRequest.xDoc" /> in most cases</summary>
		///<param name="requesttype">The request type of the job report.</param>
		///<param name="apptype">The application type of current job report.</param>
		public JobReport (String requesttype, String apptype)
		{
			xDoc = new XmlDocument ();
			mRequestType = requesttype;
			mAgentType = apptype;
		}

		///<summary>Send job event to the web server.</summary>
		///<param name="logtype">see above.</param>
		///<param name="message">The reason for the log. Usually logtype, jobId and mesage would be logged into the log table.</param>
		public int SendJobEvent (String logtype, String message)
		{
			AveNetwork anet = null;
			// With no server or port, returns -1 without trying.
			if ((mPort <= 0) || (mServerName == null)) {
				return -1;
			}
			for (int i = 1; i <= 30; i++) {
				try {
					// Connect to the net server.
					anet = AveNetwork.Connect (mServerName, mPort);
					// Send whole request.
					String s = "<Request type=\"" + mRequestType + "\" agentType=\"" + mAgentType + "\"><Log type=\"" +
							   logtype + "\" agent=\"\" jobId=\"\" message=\"\" /></Request>";
					xDoc.LoadXml (s);
					XmlElement e = (XmlElement)(xDoc.FirstChild.FirstChild);
					e.Attributes["agent"].Value = mAgentFullName;
					e.Attributes["jobId"].Value = mJobId;
					e.Attributes["message"].Value = message;
					// Nothing is read back, so success only means the message was sent.
					anet.SendMessage (xDoc.OuterXml);
					logger.Info ("SendJobEvent:"+"mPort:"+mPort.ToString () + "msername:" + mServerName +xDoc.OuterXml);
					return 0;
				} catch (Exception e) {
					// Only types 11, 12, 21 and 22 are retried, up to 30 times at 55-second
					// intervals. Any other type gives up after one failure and returns 0, so
					// progress reports never hold up the job.
					if ((logtype == JOB_COMPLETE) || (logtype == JOB_FAILED)|| (logtype == "21")||(logtype=="22")) {
						logger.Warn ("Failed to send message to the web server. Error:", e);
						logger.Warn ("Wait for reConnection the " + i + " times");
						Thread.Sleep (55000);
					} else {
						logger.Warn ("Ignore send progress to the web server,Reason:", e);
						return 0;
					}
				} finally {
					if (anet != null) {
						anet.Shutdown ();
					}
				}
			}
			return -1;
		}
		///<summary>Send job event to the web server.</summary>
		///<param name="logtype">see above.</param>
		///<param name="message">The reason for the log. Usually logtype, jobId and mesage would be logged into the log table.</param>
		public int SendJobEvent (String logtype, String message, string mServername, int mPort, string jopId)
		{
			AveNetwork anet = null;
			// The mServername and mPort parameters hide the fields of the same name, so this
			// overload uses only the given server, port and job id.
			if ((mPort <= 0) || (mServername == null)) {
				return -1;
			}
			for (int i = 1; i <= 30; i++) {
				try {
					// Connect to the net server.
					anet = AveNetwork.Connect (mServername, mPort);
					// Send whole request.
					String s = "<Request type=\"" + mRequestType + "\" agentType=\"" + mAgentType + "\"><Log type=\"" +
							   logtype + "\" agent=\"\" jobId=\"\" message=\"\" /></Request>";
					xDoc.LoadXml (s);
					XmlElement e = (XmlElement)(xDoc.FirstChild.FirstChild);
					e.Attributes["agent"].Value = mAgentFullName;
					e.Attributes["jobId"].Value = jopId;
					e.Attributes["message"].Value = message;
					anet.SendMessage (xDoc.OuterXml);
					return 0;
				} catch (Exception e) {
					if ((logtype == JOB_COMPLETE) || (logtype == JOB_FAILED)|| (logtype == "21")||(logtype=="22")) {
						logger.Warn ("Failed to send message to the web server. Error:", e);
						logger.Warn ("Wait for reConnection the " + i + " times");
						Thread.Sleep (55000);
					} else {
						logger.Warn ("Ignore send progress to the web server,Reason:", e);
						return 0;
					}
				} finally {
					if (anet != null) {
						anet.Shutdown ();
					}
				}
			}
			return -1;
		}

		///<summary>Log a message with the specified event level.</summary>
		///<param name="level">The event level.</param>
		///<param name="message">The event message to be logged.</param>
		public int ReportEvent (int level, String message)
		{
			EventLogEntryType t = EventLogEntryType.Information;
			if (level <= ERROR_EVENT) {
				t = EventLogEntryType.Error;
			} else if (level <= WARNING_EVENT) {
				t = EventLogEntryType.Warning;
			}
			{
                    switch (t) {
                        case EventLogEntryType.Error:
                            logger.Error ("[" + mJobId + "]" + message);
                            break;
                        case EventLogEntryType.Warning:
                            logger.Warn ("[" + mJobId + "]" + message);
                            break;
                        default:
                            logger.Info ("[" + mJobId + "]" + message);
                            break;
                    }
			}
			return 0;
		}
		///<summary>
		/// Log a message with Information type
		///</summary>
		public void LogEvent (String message)
		{
			logger.Info ("[" + mJobId + "]" + message);
		}


		///<summary>
		/// Log a message with specified type
		///</summary>

		public void LogEvent (String message, System.Diagnostics.EventLogEntryType t)
		{
			switch (t) {
			case EventLogEntryType.Error:
				logger.Error ("[" + mJobId + "]" + message);
                break;
			case EventLogEntryType.Warning:
				logger.Warn("[" + mJobId + "]" + message);
				break;
			default:                    logger.Info ("[" + mJobId + "]" + message);                    break;
			}

		}

		///<summary>Set the job state to be failed and print out the failed reason. This will close the job result file, and send this file out to the web server.</summary>
		///<param name="message">The failed reason.</param>
		public int SetJobFailedReason(String message)
		{
			logger.Error("Job Failed:" + message);
			this.mState = -1;
			this.mErrorMsg = message;
			// Can block for about 27.5 minutes when the server cannot be reached, because this
			// type is retried.
			this.SendJobEvent (JOB_FAILED,message);

			long dataSize = 0;
			// Integer division into millions of bytes: 2,500,000 becomes 2.
			dataSize = mResult.dataSize/1000000;
			string summary = "<Summary siteCount=\"" + mResult.siteNum.ToString() + "\" failedSites=\"" + mResult.failedSiteNum.ToString() +
				"\" webCount=\"" + mResult.webNum.ToString() + "\" failedWebs=\"" + mResult.failedWebNum.ToString() +
				"\" listCount=\"" + mResult.listNum.ToString() + "\" failedLists=\"" + mResult.failedListNum.ToString() +
				"\" itemCount=\"" + mResult.itemNum.ToString() + "\" failedItems=\"" + mResult.failedItemNum.ToString() +
				"\" size=\""+dataSize+"\" />";
			// resumeResult.txt is overwritten with just the summary.
			StreamWriter fw = new StreamWriter(mWorkingDir + "\\resumeResult.txt",false, Encoding.UTF8);
			fw.WriteLine(summary);
			fw.Close();
			fw = null;
			// The result writer must be closed before the file is reopened. The new writer then
			// replaces the whole result file with the summary line.
			this.mResult.Finish ();
			fw = new StreamWriter(mResult.fileUrl);
			fw.WriteLine(summary);
			fw.Close();
			this.mResult.SendJobResult (1);
			// mState is -1 here, so the state file records Failed with the reason.
			return SetJobState(true);
		}

		///<summary>Set the job success and print out the success message. This will close the job result file, and send this file out to the web server.</summary>
		///<param name="message">The success message.</param>
		public int SetJobSuccess (String message)
		{
			// Sent while mState is still unchanged. The SetJobState below writes Successful last.
			// With always set, this sends only if mProgress is under 100.
			UpdateJobProgress (100, true);
			this.mState = 1;
			SendJobEvent(JOB_COMPLETE,"Job Complete "+message);
			return SetJobState (true);
		}

		/// <summary>
		/// Update progress
		/// </summary>
		/// <param name="progress"></param>
		/// <param name="always">ignore the min update internal. do it always(job begin & end)</param>
		public int UpdateJobProgress_spdr (int progress, bool always)
		{
			if (progress > 100) {
				progress = 100;
			}
			// Same throttling as UpdateJobProgress, but reported with event type 40.
			if (always || DateTime.Now.CompareTo (mLastUpdateTime) > 0) {
				mLastUpdateTime = DateTime.Now.AddSeconds (60);
				if (mProgress < progress) {
					mProgress = progress;
					SendJobEvent ("40", mProgress.ToString ());
					return SetJobState (false);
				}
				return 0;
			}
			if (progress == 100 && mProgress < 100 || (progress - 5) >= mProgress) {
				mLastUpdateTime = DateTime.Now.AddSeconds (60);
				mProgress = progress;
				SendJobEvent ("40", mProgress.ToString ());
				return SetJobState (false);
			}

			return 0;
		}

		/// <summary>
		/// For SPD agents use time instead of object count to judge if job is running or something wrong.
		/// </summary>
		public void SendJobProgress()
		{
			long dataSize;
			// n first reaches 15 on the 14th pass (about 280 seconds), then every 15 passes, so a
			// keep-alive goes out about every 5 minutes.
			int n = 1;
			// Never returns, so the caller must run it on a separate thread.
			while (true)
			{
				n++;
				Thread.Sleep(20000);
				// While a stop is requested, the summary is rewritten every 20 seconds. The loop
				// does not end.
				if (KillingJob())
				{
					dataSize = mResult.dataSize / 1000000;
					string summary = "<Summary siteCount=\"" + mResult.siteNum.ToString() + "\" failedSites=\"" + mResult.failedSiteNum.ToString() +
						"\" webCount=\"" + mResult.webNum.ToString() + "\" failedWebs=\"" + mResult.failedWebNum.ToString() +
						"\" listCount=\"" + mResult.listNum.ToString() + "\" failedLists=\"" + mResult.failedListNum.ToString() +
						"\" itemCount=\"" + mResult.itemNum.ToString() + "\" failedItems=\"" + mResult.failedItemNum.ToString() +
						"\" size=\"" + dataSize.ToString() + "\" />";
					StreamWriter fw = new StreamWriter(mWorkingDir + "\\resumeResult.txt", false, Encoding.UTF8);
					fw.WriteLine(summary);
					fw.Close();
					logger.Info("Thread write summary.");
				}
				if (n % 15 == 0)
				{
					// JOB_PROGRESS is not retried, so a failure here is dropped.
					this.SendJobEvent(JOB_PROGRESS, "0");
				}
			}
		}
		/// <summary>
		/// Send job restore progress every five minutes to notify that the job is still active
		/// </summary>
		public void SendJobRestoreProgress()
		{
			while (true)
			{
				// 300,000 ms is 5 minutes. Type 20 is not retried, so a failed send is dropped.
				Thread.Sleep(300000);
				this.SendJobEvent("20", "0");
			}
		}
		///<summary>Update the job progress and send to the server one time during every minute.</summary>
		///<param name="progress">The job completing percentage. must between 0-100</param>
		public int UpdateJobProgress (int progress, bool always)
		{

			// Values above 100 are clamped. Negative values are not.
			if (progress > 100) {
				progress = 100;
			}
			// Once the 60-second window has passed, or always is set, the window restarts even
			// when nothing is sent. Progress is only sent when it rises.
			if (always || DateTime.Now.CompareTo (mLastUpdateTime) > 0) {
				mLastUpdateTime = DateTime.Now.AddSeconds (60);
				if (mProgress < progress) {
					mProgress = progress;
					SendJobEvent (JOB_PROGRESS, mProgress.ToString ());
					return SetJobState (false);
				}
				return 0;
			}

			// Inside the window, this sends only on reaching 100 or on a rise of at least 5
			// points. Example: with mProgress 40, 44 is held back and 45 is sent. && binds tighter
			// than ||.
			if (progress == 100 && mProgress < 100 || (progress - 5) >= mProgress) {
				mLastUpdateTime = DateTime.Now.AddSeconds (60);
				mProgress = progress;
				SendJobEvent (JOB_PROGRESS, mProgress.ToString ());
				return SetJobState (false);
			}
			return 0;
		}

		///<summary>Judge if the job is required to kill.</summary>
		///<returns>Whether to kill job: true or false</returns>
		public bool KillingJob ()
		{
			// The disk is checked at most every 6 seconds. Once the stop file is found the time is
			// not advanced, so every later call checks the disk and returns true.
			if (DateTime.Now > nextAccessTime) {
				if (File.Exists (mWorkingDir + "\\JobControlStop.cmd")) {
					return true;
				}
				nextAccessTime = DateTime.Now.AddSeconds (6);
			}
			return false;
		}

		///<summary>
		/// Set the job state into one time xml file.
		///</summary>
		public void SetJobInfoFile ()
		{
			try {
				// Removes a stop file left from an earlier run so KillingJob does not stop this
				// job at once. Any failure is ignored.
				File.Delete(mWorkingDir + "\\JobControlStop.cmd");
			}
			catch {
				// Do nothing
			}
			// Save the process id into the job info file.
			try
			{
				XmlDocument xDoc = new XmlDocument();
				// jobinfo.xml must already exist, since this only adds the pid. Failures are
				// logged, not thrown.
				xDoc.Load(mWorkingDir + "\\jobinfo.xml");
				XmlElement root = xDoc.DocumentElement;
				root.SetAttribute("pid", Process.GetCurrentProcess().Id.ToString());
				xDoc.Save(mWorkingDir + "\\jobinfo.xml");
			}
			catch (Exception ex)
			{
				string err="JobReport:SetJobInfoFile:Cannot save the job info file:" + ex.Message;
				logger.Error("JobReport:SetJobInfoFile:"+err);
			}
		}

		// Returns 0 is sucessful, -1 otherwise
		///<summary>Set the job state. This is changed at the process time for the job.</summary>
		///<param name="flag">True means we're sure sucessfull or fail we must write job state file.</param>
		public int SetJobState (bool flag)
		{
			String f = mWorkingDir + "\\state.dat";
			String content = "<JobState ProcessId=\"" + Process.GetCurrentProcess().Id.ToString() +
							 "\" Progress=\"" + mProgress.ToString() + "\" State=\"";
			// mState 1 gives Successful, -1 gives Failed, and any other value (0 by default) gives
			// Restoring.
			if (mState == 1) {
				content +="Successful";
			} else if (mState == -1) {
				content += "Failed";
			} else {
				content += "Restoring";
			}

			if (mErrorMsg==null) {
				content += "\" />";
			} else {
				// mErrorMsg goes into the attribute with XML escaping.
				content+="\" Reason=\"" + SecurityElement.Escape (mErrorMsg) + "\" />";
			}

			try {
				// Overwrites state.dat each time, so it holds only the latest state.
				using (StreamWriter sw = new StreamWriter (f, false, Encoding.UTF8)) {
					sw.WriteLine (content);
				}
				return 0;
			} catch (Exception e) {
				// flag only decides whether the failure is logged. -1 is returned either way.
				if (flag) {
					logger.Error ("Cannot write job state file:", e);
				}
				return -1;
			}
		}
	}
}
