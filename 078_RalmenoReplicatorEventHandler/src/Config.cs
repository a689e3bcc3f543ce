/*
 * Reads settings once per process from the registry and an XML file into static fields, and
 * provides two logging channels built on them. EventConfig's static constructor loads the install
 * path, listener port, log level, log file limits, sending switch and process exclusion list, and
 * falls back to fixed defaults if a step fails. EventLogger writes to the Windows event log and is
 * the last resort for failures in the other classes. EventTracer formats timestamped,
 * thread-tagged lines and hands them to one shared AveTrace, which writes files under the
 * install's log folder, starts a new file by size and deletes old ones by age. Tracing happens
 * only in processes not on the exclusion list.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Xml;
using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace Ralmeno.Replicator.EventHandler
{
    /// <summary>
    /// Holds process-wide settings in static fields, filled by the static constructor on first
    /// access to any member; nothing here creates an instance.
    /// </summary>
    abstract class EventConfig
    {
        public static bool IsSendMessage
        {
            get
            {
                return mSendMessage;
            }
        }

        public static int ListenerPort
        {
            get
            {
                return mListenerPort;
            }
        }

        public static string RootDir
        {
            get
            {
                return mRootDir;
            }
        }

        public static LogLevel LoggerLevel
        {
            get
            {
                return mLogLevel;
            }
        }

        public static int MaxLogFileSize
        {
            get
            {
                return mMaxLogFileSize;
            }
        }

        public static int MaxLogFileSurviveDay
        {
            get
            {
                return mMaxLogFileSurviveDay;
            }
        }

        /// <summary>
        /// True when the current process name is not in the exclusion list; the event receivers and
        /// every EventTracer write except IndetifyFirstFunction skip their work when it is false.
        /// </summary>
        public static bool IsInValidProcess
        {
            get
            {
                return mIsInValidProcess;
            }
        }

        public static bool IsIPV6
        {
            get
            {
                return mIsIPV6;
            }
        }

        /// <summary>
        /// Runs once, before the first member is used; errors escaping GetConfigInfo are written to
        /// the event log and the fields keep whatever values were reached.
        /// </summary>
        static EventConfig()
        {
            try
            {
                GetConfigInfo();
            }
            catch (Exception e)
            {
                EventLogger.Error(e.ToString());
            }
        }

        /// <summary>
        /// Looks for any running process with the listener's name and logs only changes of state:
        /// going from up to down writes the caller's message as an error plus a warning, and going
        /// from down to up writes an info line. For example, three calls in a row with no listener
        /// log only on the first; the static flag carries the last result into the next call.
        /// </summary>
        public static bool IsListenerDown(string message)
        {
            Process[] list = Process.GetProcessesByName("DocAveReplicatorListener");
            bool serviceFlag = (list.Length < 1);
            if (!mIsListenerDown)
            {
                if (serviceFlag)
                {
                    EventTracer.Error(message);
                    EventTracer.Warning("Listener is down.");
                }

            }
            if (mIsListenerDown && !serviceFlag)
            {
                EventTracer.Info("Listener is started up.");
            }
            mIsListenerDown = serviceFlag;
            return mIsListenerDown;
        }

        /// <summary>
        /// If the registry key is missing, sending is turned off. If it is present, sending is
        /// set back to what disableAllEvents in the XML file gives.
        /// </summary>
        public static void CheckOurProductUninstalled()
        {

            // OpenSubKey returns null when the key is absent, which is the only condition tested
            // here.
            RegistryKey rootKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ralmeno\DocAve5");

            //After DocAve Replicator 2008 uninstalled, EventHandler must be disable.
            if (rootKey == null)
            {
                mSendMessage = false;
                return;

            }
            // Restores the XML setting rather than forcing true, so disableAllEvents="true" still
            // keeps sending off while the key exists.
            mSendMessage = mConfigSendMessage;
        }

        /// <summary>
        /// Values are assigned in sequence, so when a step throws, earlier settings keep what was
        /// read and later ones keep their defaults before the outer catch applies its fallbacks.
        /// </summary>
        private static void GetConfigInfo()
        {
            try
            {
                // A missing key gives null, so the GetValue call throws and control goes to the
                // fallback defaults.
                RegistryKey rootKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ralmeno\DocAve5");
                mRootDir = rootKey.GetValue("Path").ToString();
                string configFile = Path.Combine(mRootDir, @"data\Replicator2008.xml");
                XmlDocument doc = new XmlDocument();
                doc.Load(configFile);

                // GetAttribute returns an empty string for a missing attribute, so int.Parse then
                // throws and the defaults apply; the same holds for every numeric and boolean
                // attribute below.
                XmlElement element = doc.SelectSingleNode(@"/Replicator2008/ListenerConfig") as XmlElement;
                mListenerPort = int.Parse(element.GetAttribute("port"));

                element = doc.SelectSingleNode(@"/Replicator2008/ListenerConfig/HandlerConfig") as XmlElement;
                // Parsed ignoring case, so "debug" and "Debug" give the same LogLevel.
                mLogLevel = (LogLevel)Enum.Parse(typeof(LogLevel), element.GetAttribute("logLevel"), true);
                string names = element.GetAttribute("excludedProcessNames");
                // Split keeps spaces, so "A, B" yields " B" as the second entry, which will not
                // match a process named B; the later comparison ignores only case.
                mExcludeProcessNames = names.Split(',');
                // The XML flag is inverted: disableAllEvents="true" turns sending off. The copy in
                // mConfigSendMessage lets CheckOurProductUninstalled restore the XML value later.
                mSendMessage = mConfigSendMessage = !bool.Parse(element.GetAttribute("disableAllEvents"));
                // In megabytes; AveTrace converts it to bytes.
                mMaxLogFileSize = int.Parse(element.GetAttribute("maxLogFileSize"));
                // Days a log file is kept, counted from its creation time.
                mMaxLogFileSurviveDay = int.Parse(element.GetAttribute("maxLogFileSurviveTime"));
                // Must follow the assignment of mExcludeProcessNames, which it reads.
                mIsInValidProcess = CheckIsInValidProcess();
                // The IPv6 flag has its own try, so a missing or malformed VCEnv.cfg only leaves
                // mIsIPV6 false and does not trigger the fallback defaults.
                try
                {
                    XmlDocument vcenvDoc = new XmlDocument();
                    vcenvDoc.Load(Path.Combine(mRootDir, @"data\VCEnv.cfg"));
                    // FirstChild is the document's first node; if the file starts with an XML
                    // declaration the cast throws and the inner catch leaves IPv6 off.
                    XmlElement rootElement = (XmlElement)vcenvDoc.FirstChild;
                    EventLogger.Info("Get IPV6 flag.");
                    // Without the attribute IPv6 stays off; when present, its value must parse as
                    // true or false.
                    if (rootElement.Attributes["isIPv6"] != null)
                    {
                        mIsIPV6 = bool.Parse(rootElement.Attributes["isIPv6"].Value);
                    }
                }
                catch (Exception ex)
                {
                    EventLogger.Info("Get IPV6 flag error: " + ex.ToString());
                }
            }
            catch
            {
                // Whenever this branch runs, mIsInValidProcess is still false because its
                // assignment was not reached, so tracing and the receivers' checked events stay
                // off in this process.
                mLogLevel = LogLevel.Info;
                mListenerPort = 10110;
                mExcludeProcessNames = new string[] { "OWSTIMER", "DocAveReplicatorPrimary", "DocAveReplicatorSecondary", "DocAveReplicatorListener", "DocAveReplicatorDumpLoader" };
            }
        }

        /// <summary>
        /// Returns false when the current process name equals any excluded name ignoring case, true
        /// otherwise; a process named owstimer matches OWSTIMER and gives false, and an empty list
        /// gives true.
        /// </summary>
        private static bool CheckIsInValidProcess()
        {
            string processName = Process.GetCurrentProcess().ProcessName;
            foreach (string name in mExcludeProcessNames)
            {
                if (name.Equals(processName, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Live sending switch read by each receiver event; set from the XML and cleared by
        /// CheckOurProductUninstalled when the registry key is gone.
        /// </summary>
        private static bool mSendMessage;

        /// <summary>
        /// The XML value alone, kept so sending can be restored after being cleared.
        /// </summary>
        private static bool mConfigSendMessage;

        private static int mListenerPort;

        private static string mRootDir;

        private static LogLevel mLogLevel;

        private static int mMaxLogFileSize;

        private static int mMaxLogFileSurviveDay;

        private static bool mIsInValidProcess;

        /// <summary>
        /// Result of the previous IsListenerDown call; starting false means the first call that
        /// finds no listener logs the outage.
        /// </summary>
        private static bool mIsListenerDown = false;

        /// <summary>
        /// Empty until configuration is read, so a check before then finds no match.
        /// </summary>
        private static string[] mExcludeProcessNames = new string[0];

        private static bool mIsIPV6 = false;

    }//end of class EventConfig

    /// <summary>
    /// Writes to the Windows event log through one shared EventLog; each write swallows its own
    /// exceptions, so logging never throws to the caller.
    /// </summary>
    public class EventLogger
    {
        private static System.Diagnostics.EventLog mEventLog;

        private static string mRalmenoLog = "Ralmeno";

        private static string mApplicationLog = "Application";

        private static string mRalmenoEventSource = "SP Event Receiver";

        private static string mApplicationEventSource = "Ralmeno SP Event Receiver";
        
        /// <summary>
        /// Prefers a dedicated log with its own source; if creating or opening it throws, it
        /// switches to the Application log under a second source and records the first failure
        /// there. If both attempts fail, mEventLog stays null and every later write throws inside
        /// its try and is swallowed, so event logging does nothing.
        /// </summary>
        static EventLogger()
        {


            try
            {
                if (!EventLog.SourceExists(mRalmenoEventSource))
                {
                    EventLog.CreateEventSource(mRalmenoEventSource, mRalmenoLog);
                }

                mEventLog = new EventLog(mRalmenoLog);
                mEventLog.Source = mRalmenoEventSource;
            }
            catch (Exception initEx)
            {
                try
                {
                    if (!EventLog.SourceExists(mApplicationEventSource))
                    {
                        EventLog.CreateEventSource(mApplicationEventSource, mApplicationLog);
                    }

                    mEventLog = new EventLog(mApplicationLog);
                    mEventLog.Source = mApplicationEventSource;

                    // Calling Error from inside this static constructor works because mEventLog
                    // was assigned just above.
                    Error(string.Format("Init Ralmeno event log exception. {0}", initEx.ToString()));
                }
                catch
                {
                }
            }
        }

        public static void Info(string value)
        {
            try
            {
                mEventLog.WriteEntry(value, EventLogEntryType.Information);
            }
            catch
            {
            }
        }

        public static void Error(string value)
        {
            try
            {
                mEventLog.WriteEntry(value, EventLogEntryType.Error);
            }
            catch
            {
            }
        }

        public static void Warning(string value)
        {
            try
            {
                mEventLog.WriteEntry(value, EventLogEntryType.Warning);
            }
            catch
            {
            }
        }
    }


    /// <summary>
    /// Front end for the file trace: checks the process filter, formats each entry as time, type,
    /// managed thread id and text, and passes the line to one AveTrace shared by all callers.
    /// Failures while tracing go to EventLogger.
    /// </summary>
    public class EventTracer
    {
        private static readonly string mLogRemark;

        private static readonly string mLogFormat;

        private static AveTrace mTrace;
        
        
        /// <summary>
        /// The format strings are set before the process check so they exist in every process. In
        /// an excluded process mTrace is never created, which is why the methods below check
        /// IsInValidProcess before touching it. On success the new file begins with a version line
        /// and the column header.
        /// </summary>
        static EventTracer()
        {
                mLogRemark = "Time\tLogType[ThreadId]\tLogContent";
                // A line reads, for example, "<time>\tInfo[7]\tItemAdded event begin.".
                mLogFormat = "{0}\t{1}[{2}]\t{3}";
            try
            {
                if (!EventConfig.IsInValidProcess)
                {
                    return;
                }
                string logFolder = Path.Combine(EventConfig.RootDir, @"Logs\EventHandlerLogs");
                if (!Directory.Exists(logFolder))
                {
                    Directory.CreateDirectory(logFolder);
                }

                mTrace = new AveTrace(logFolder);
                string fileVersion = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetCallingAssembly().Location).FileVersion;
                mTrace.WriteLine("EventHandler version : " + fileVersion);
                mTrace.WriteLine(mLogRemark);
            }
            catch (Exception initEx)
            {
                EventLogger.Error(initEx.ToString());
            }
        }

        public static void Info(string content)
        {
            try
            {
                if (!EventConfig.IsInValidProcess)
                {
                    return;
                }
                mTrace.WriteLine(string.Format(mLogFormat, DateTime.Now.ToString(), "Info", System.Threading.Thread.CurrentThread.ManagedThreadId, content));
            }
            catch (Exception ex)
            { 
                EventLogger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Writes only when the configured level is exactly Debug; any other level drops the line.
        /// </summary>
        public static void Debug(string content)
        {
            try
            {
                if (!EventConfig.IsInValidProcess)
                {
                    return;
                }
                if (EventConfig.LoggerLevel != LogLevel.Debug)
                {
                    return;
                }
                mTrace.WriteLine(string.Format(mLogFormat, DateTime.Now.ToString(), "Debug", System.Threading.Thread.CurrentThread.ManagedThreadId, content));
            }
            catch (Exception ex)
            {
                EventLogger.Error(ex.ToString());
            }
        }

        public static void Warning(string content)
        {
            try
            {
                if (!EventConfig.IsInValidProcess)
                {
                    return;
                }
                mTrace.WriteLine(string.Format(mLogFormat, DateTime.Now.ToString(), "Warn", Thread.CurrentThread.ManagedThreadId, content));
            }
            catch (Exception ex)
            {
                EventLogger.Error(ex.ToString());
            }
        }

        public static void Error(string content)
        {
            try
            {
                if (!EventConfig.IsInValidProcess)
                {
                    return;
                }
                mTrace.WriteLine(string.Format(mLogFormat, DateTime.Now.ToString(), "Error", Thread.CurrentThread.ManagedThreadId, content));
            }
            catch (Exception ex)
            {
                EventLogger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Logs first and then indents, so the Enter line sits at the caller's depth and lines
        /// written inside are one space deeper; the indent grows even when Debug lines are dropped.
        /// </summary>
        public static void EnterFunction(string functionName)
        {
            try
            {
                if (!EventConfig.IsInValidProcess)
                {
                    return;
                }
                Debug("Enter function : " + functionName);
                mTrace.Indent();
            }
            catch (Exception ex)
            {
                EventLogger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Reverses EnterFunction's order so the Leave line lines up with its Enter line: at depth
        /// 1, Enter writes at 1 and moves to 2; Leave moves back to 1 and writes at 1.
        /// </summary>
        public static void LeaveFunction(string functionName)
        {
            try
            {
                if (!EventConfig.IsInValidProcess)
                {
                    return;
                }
                mTrace.Unindent();
                Debug("Leave  Function : " + functionName);
            }
            catch (Exception ex)
            {
                EventLogger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Resets the shared indent to zero, dropping any depth left by EnterFunction calls that
        /// had no matching LeaveFunction.
        /// </summary>
        public static void IndetifyFirstFunction()
        {
            try
            {
                mTrace.ClearIndent();
            }
            catch (Exception ex)
            {
                EventLogger.Error(ex.ToString());
            }
        }
    }//end of class EventTracer

    /// <summary>
    /// Appends lines to a text file in one folder, opening a new file when the current one passes
    /// the size limit and deleting files past the age limit whenever a file is opened. Both limits
    /// are copied from EventConfig when the instance is built.
    /// </summary>
    public class AveTrace
    {
        private string mLogFolder;

        private string mFilePath;

        //record log in this file
        private TextWriter mTextWriter;

        /// <summary>
        /// Megabytes to bytes minus one, so a file is replaced once it reaches the full size: 10
        /// gives 10485759, and the switch happens at 10485760 bytes. The multiplication is done in
        /// int, so a setting of 2048 or more overflows before being widened to long.
        /// </summary>
        private long mMaxLengthPerLog = (EventConfig.MaxLogFileSize * 1024 * 1024) - 1;

        private int mMaxLogSavedDay = EventConfig.MaxLogFileSurviveDay;

        /// <summary>
        /// Count of leading spaces written before each line; Unindent keeps it from going below
        /// zero.
        /// </summary>
        private int mIndentLevel = 0;

        public AveTrace(string logFolder)
        {
            mLogFolder = logFolder;
            mTextWriter = CreateNewTextWriter();
        }

        /// <summary>
        /// The size is checked before each write, so a file passes the limit by at most one line.
        /// Each line is flushed so the next length check on disk sees it. If anything throws,
        /// including a null writer after a failed file creation, the line goes to the event log
        /// instead.
        /// </summary>
        public void WriteLine(string data)
        {
            try
            {
                if (NeedChangeLogFile())
                {
                    mTextWriter.Dispose();
                    mTextWriter = CreateNewTextWriter();
                }
                WriteIndent();
                mTextWriter.WriteLine(data);
                mTextWriter.Flush();
            }
            catch (Exception ex)
            {
                EventLogger.Warning(string.Format("Can not write log to log file under agent directory. we will write it to event viewer.  {0}", ex.ToString()));
                EventLogger.Info(data);
            }
        }

        public void Indent()
        {
            mIndentLevel++;
        }

        public void Unindent()
        {
            mIndentLevel--;
            if (mIndentLevel < 0)
            {
                mIndentLevel = 0;
            }
        }

        public void ClearIndent()
        {
            mIndentLevel = 0;
        }

        /// <summary>
        /// Skips writing when the writer is null, so a failed file creation does not throw here.
        /// </summary>
        private void WriteIndent()
        {
            try
            {
                for (int i = 0; i < mIndentLevel; ++i)
                {
                    if (mTextWriter != null)
                    {
                        mTextWriter.Write(" ");
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Deletes old files, then opens a new UTF-8 file named from the process name, process id
        /// and current time to the second, overwriting any file of that name; two files opened by
        /// one process in the same second share a name. On failure it logs and returns null.
        /// </summary>
        private TextWriter CreateNewTextWriter()
        {
            TextWriter textWriter;
            try
            {
                DeleteOldFiles();
                Process currentProcess = Process.GetCurrentProcess();
                string fileName = currentProcess.ProcessName + "_" + currentProcess.Id + "_" + DateTime.Now.ToString("yyy_MM_dd_HH_mm_ss") + ".txt";
                mFilePath = Path.Combine(mLogFolder, fileName);
                textWriter = new StreamWriter(mFilePath, false, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                EventLogger.Error(ex.ToString());
                textWriter = null;
            }
            return textWriter;
        }

        /// <summary>
        /// Reads the length from disk on every call; any error, such as having no path after a
        /// failed creation, returns true so WriteLine tries to open a new file.
        /// </summary>
        private bool NeedChangeLogFile()
        {
            try
            {
                FileInfo fileInfo = new FileInfo(mFilePath);
                if (fileInfo.Length > mMaxLengthPerLog)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                EventLogger.Error(ex.ToString());
                return true;
            }
        }

        /// <summary>
        /// Deletes each file in the folder, from any process, whose creation time plus the kept
        /// days is before now; with 0 days nearly every existing file goes. The catch sits outside
        /// the loop, so one file that cannot be deleted stops deletion for the rest.
        /// </summary>
        private void DeleteOldFiles()
        {
            try
            {
                DirectoryInfo dInfo = new DirectoryInfo(mLogFolder);
                FileInfo[] files = dInfo.GetFiles();
                foreach (FileInfo file in files)
                {
                    if (file.CreationTime.AddDays(mMaxLogSavedDay) < DateTime.Now)
                    {
                        file.Delete();
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogger.Error(ex.ToString());
            }
        }
    }

}//end of namespace
