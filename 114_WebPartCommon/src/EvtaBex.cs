/*
 * Writes log messages to the Windows event log and, when switched on, to per-process files in a
 * daily folder and to the console. The constructor reads the service environment, prunes old daily
 * folders, opens an event log source, sets the level flags and loads message templates keyed by id
 * from tab-separated files. Debug/Info/Warn/Error write the file record, then pass through a
 * matching *Internal method that checks its level flag and prefixes the job id, then WriteEntry,
 * which masks password-like text and splits long entries. Log and EdgeLog format a template by id,
 * append the caller's file version and route by severity. Output switches, level flags and the
 * template table are static and shared by every instance.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Text;
using System.Threading;
using System.Collections;
using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.Win32;
using Ralmeno.Common;
using Ralmeno.Service;

namespace WebPartCommon
{
    public class EvtaBex
    {
        /// <summary>
        /// Upper bound for one event log entry. WriteEntry splits longer messages into chunks of
        /// this size.
        /// </summary>
        private const int MAX_MSG_LENGTH = 32766;
        /// <summary>
        /// -1 means the level has not been read yet. Only the first constructor copies the
        /// configured level; later instances keep it because of the check in the constructor.
        /// </summary>
        private static int logLevel = -1;

        private static string mEventType = string.Empty;
        private static string mSPAndOSVersion = "";

        private static string mLogFilePath = string.Empty;
        /// <summary>
        /// Age in days, by creation time, after which CleanLogFolder deletes a daily folder.
        /// </summary>
        private static readonly int DELDAYS = 7;
        private static bool m_LogToConsole = false;
        /// <summary>
        /// Only event log output starts on. Because these switches are static, turning one on or
        /// off affects every logger in the process.
        /// </summary>
        private static bool m_LogToEventViewer = true;
        private static bool m_LogToDebugPort = false;
        private static bool m_LogToLogFile = false;
        /// <summary>
        /// Size at which LogToFile renames the current file: 1048576 * 2 = 2,097,152 bytes.
        /// </summary>
        private static long m_LogFileSize = 1048576 * 2; //2MB
        private const string mSMSPS = "SMMOSS";

        /// <summary>
        /// Set only by SetLogLevel, which never clears them, and shared by all instances.
        /// </summary>
        private static bool mIsDebug;
        private static bool mIsInfo;
        private static bool mIsWarn;
        private static bool mIsError;

        private EventLog mLog;
        private string version = "0.0";
        private string prefix;
        /// <summary>
        /// Message templates keyed by id. Each construction builds a new table and replaces it for
        /// all instances.
        /// </summary>
        private static Hashtable mloght;
        /// <summary>
        /// When not empty, it is put in front of event log and file entries as [id]. It is per
        /// instance and set by SetCurrentJobid.
        /// </summary>
        private string mJobid = string.Empty;

        /// <summary>
        /// Any failure during setup goes to the console instead of being thrown. The logger can
        /// then be left partly set up, for example with a null prefix. Later writes to the event
        /// log or file swallow their own exceptions.
        /// </summary>
        public EvtaBex(Type type, string AppName)
        {
            try
            {
                ServiceEnvironment se = new ServiceEnvironment();
                se.initialize();
                // The path is <root>\logs\<today's short date, slashes made dashes>. It is fixed at
                // construction, so a long-running process keeps writing to the folder of the day the
                // last logger was built.
                mLogFilePath = se.mRootDir + "\\" + @"logs\" + DateTime.Today.Date.ToShortDateString().Replace("/", "-");
                // Old daily folders are pruned each time any logger is constructed.
                CleanLogFolder(se.mRootDir);
                mEventType = se.mProductEvent;

                // The log name is the product event name and the source is that name plus a space
                // and AppName, so each application appears as its own source in the same log.
                mLog = new EventLog(se.mProductEvent, ".", se.mProductEvent + " " + AppName);
                if (logLevel < 0)
                {
                    try
                    {
                        logLevel = se.mlogLevel;
                    }
                    catch (Exception e)
                    {
                        mLog.WriteEntry("Error when create Logger : " + e.Message, EventLogEntryType.Error);
                        // If reading the configured level throws, it falls back to 3, the most
                        // verbose level, which turns on all four flags.
                        logLevel = 3;
                    }
                }
                // Each construction applies the same static level again, so repeated calls set the
                // same flags.
                SetLogLevel();

                try
                {
                    // Every file in <root>\data\logs\1033 is read as UTF-8 into the new table.
                    mloght = new Hashtable();
                    System.IO.DirectoryInfo loginfo = new System.IO.DirectoryInfo(se.mRootDir + @"\data\logs\1033");
                    foreach (System.IO.FileInfo fi in loginfo.GetFiles())
                    {
                        System.IO.StreamReader sfile = null;
                        try
                        {
                            sfile = new System.IO.StreamReader(fi.FullName, System.Text.Encoding.UTF8);
                            string line;
                            string[] logable;
                            // Each line is cut at its first four tabs. Field 0 is the id, field 1
                            // the level, field 3 the parameter count and the rest the format text.
                            // For example, "id7\t2\tx\t1\tSaved {0}" becomes id7, level 2, one
                            // parameter and "Saved {0}".
                            while ((line = sfile.ReadLine()) != null)
                            {
                                if (!string.IsNullOrEmpty(line))
                                {
                                    logable = new string[5];
                                    bool isexit = false;
                                    for (int i = 0; i < 4; i++)
                                    {
                                        int index = line.IndexOf('\t');
                                        if (index == -1)
                                        {
                                            // A line with fewer than four tabs is skipped. The
                                            // format text itself may contain further tabs.
                                            isexit = true; break;
                                        }
                                        logable[i] = line.Substring(0, index);
                                        line = line.Substring(index + 1);
                                    }
                                    if (!isexit)
                                    {
                                        logable[4] = line;
                                    }
                                    if (!isexit)
                                    {
                                        try
                                        {

                                            LogStruct log = new LogStruct();
                                            log.level = int.Parse(logable[1]);
                                            log.parcount = int.Parse(logable[3]);
                                            log.message = logable[4];
                                            // Hashtable.Add throws on a duplicate id and the catch
                                            // drops that line, so the first line read for an id is
                                            // kept. A level or count that is not an integer also
                                            // drops the line.
                                            mloght.Add(logable[0], log);
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                }

                            }
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            if (sfile != null)
                            {
                                // Each file is closed even when reading it throws. A failure in
                                // one file does not stop the others.
                                sfile.Close();
                            }
                        }
                    }
                    // The prefix is set after the template files are read. If listing the template
                    // folder throws, the prefix is left unset.
                    this.prefix = this.GetPrefix(type);
                }
                catch (Exception e)
                {
                    System.Console.WriteLine("init Logger error : " + e.StackTrace);
                }
                // Computed once per construction and stored statically, so every EdgeLog call can
                // add it without probing the system again.
                mSPAndOSVersion = GetSPAndOSVersion();
            }
            catch (Exception e)
            {
                System.Console.WriteLine("init Logger error : " + e.StackTrace);
            }
        }

        /// <summary>
        /// Builds "&lt;name&gt;,&lt;version&gt;". The version is the ToString of the first
        /// AveVersionAttribute found on the type, or "0.0" if there is none. The name is the event
        /// type itself when it equals mSMSPS, otherwise the type's full name.
        /// </summary>
        private string GetPrefix(Type type)
        {
            object[] versionAttributes = type.GetCustomAttributes(false);
            foreach (object obj in versionAttributes)
            {
                if (obj is AveVersionAttribute)
                {
                    this.version = obj.ToString();
                    break;
                }
            }
            if (mEventType == mSMSPS)
            {
                return mEventType + "," + this.version;
            }
            else
            {
                return type.FullName + "," + this.version;
            }
        }

        /// <summary>
        /// Drops the last four characters of the app domain's friendly name; for example,
        /// "Setup.exe" becomes "Setup". A null name or one shorter than five characters gives
        /// "NoName", as does any exception.
        /// </summary>
        private static string GetApplicationName()
        {
            string appName = "NoName";

            try
            {
                appName = AppDomain.CurrentDomain.FriendlyName;

                if (appName == null || appName.Length < 5)
                {
                    appName = "NoName";
                }
                else
                {
                    appName = appName.Substring(0, appName.Length - 4);
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message + "\n" + e.StackTrace);
            }

            return appName;
        }

        /// <summary>
        /// Builds a text from the Windows version name and, if Microsoft.SharePoint.dll exists in
        /// the SharePoint 12 ISAPI folder under the common program files folder, that file's
        /// version. Each part is left out if it throws, so the result can be an empty string.
        /// </summary>
        public static string GetSPAndOSVersion()
        {
            string _version = "";
            try
            {
                string sharpintVersion = "";

                string SystemDir = null;
                try
                {
                    SystemDir = System.Environment.SystemDirectory;
                    int l = SystemDir.LastIndexOf('\\');
                    if (l > 0)
                        SystemDir = SystemDir.Substring(0, l);
                }
                catch (Exception)
                {                    
                }
                EventLog eventLog1 = new EventLog("Ralmeno", ".", "agenttool");
                try
                {
                    WinVersion wv = new WinVersion();
                    string versionName = wv.GetVersionName();
                    _version = " System Version: " + versionName + " ";
                }
                catch (Exception)
                {
                }

                // real file version
                try
                {

                    string CommonProgramFiles = System.Environment.GetEnvironmentVariable("CommonProgramFiles");
                    sharpintVersion = CommonProgramFiles + "\\Microsoft Shared\\Web Server Extensions\\12\\ISAPI\\Microsoft.SharePoint.dll";
                    if (File.Exists(sharpintVersion))
                    {
                        System.Diagnostics.FileVersionInfo fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(sharpintVersion);

                        // The label depends on GetMossOrWss: true, meaning the Office Server
                        // assembly loaded, gives the MOSS 2007 label, otherwise WSS3.0.
                        if (GetMossOrWss())
                        {
                            _version += " MOSS 2007 file Version:  " + fileVersionInfo.FileVersion;
                        }
                        else
                        {
                            _version += " WSS3.0 file Version:  " + fileVersionInfo.FileVersion;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }
            return _version;
        }

        /// <summary>
        /// Tries to load Microsoft.Office.Server with the same version, public key and culture as
        /// the loaded SharePoint assembly. A successful load returns true and any load failure
        /// returns false.
        /// </summary>
        public static bool GetMossOrWss()
        {
            Assembly spAssembly = Assembly.GetAssembly(typeof(Microsoft.SharePoint.Administration.SPFarm));
            AssemblyName spAssemblyName = spAssembly.GetName();

            AssemblyName serverAssemblyName = new AssemblyName();
            serverAssemblyName.Version = spAssemblyName.Version;
            serverAssemblyName.SetPublicKey(spAssemblyName.GetPublicKey());
            serverAssemblyName.CultureInfo = spAssemblyName.CultureInfo;
            serverAssemblyName.Name = "Microsoft.Office.Server";

            try
            {
                Assembly.Load(serverAssemblyName);
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Each level turns on its own flag and every flag above it: 3 enables Debug through Error,
        /// 2 drops Debug, 1 keeps Warn and Error, and 0 keeps only Error. Any other value changes
        /// nothing, so on first use all four stay off.
        /// </summary>
        private static void SetLogLevel()
        {
            switch (logLevel)
            {
                case 3:
                    mIsDebug = true;
                    mIsInfo = true;
                    mIsWarn = true;
                    mIsError = true;
                    break;
                case 2:
                    mIsInfo = true;
                    mIsWarn = true;
                    mIsError = true;
                    break;
                case 1:
                    mIsWarn = true;
                    mIsError = true;
                    break;
                case 0:
                    mIsError = true;

                    break;
            }
        }

        /// <summary>
        /// Deletes the subfolders of &lt;root&gt;\logs that were created more than DELDAYS days
        /// ago, with their contents. Any error, such as a missing logs folder, ends the pass
        /// silently.
        /// </summary>
        private static void CleanLogFolder(string sRootDir)
        {
            try
            {
                string strlogFoldPath = sRootDir + "\\logs";
                string[] dirs = Directory.GetDirectories(strlogFoldPath);
                DirectoryInfo dinfo;
                foreach (string dir in dirs)
                {
                    dinfo = new DirectoryInfo(dir);
                    if (dinfo.CreationTime.AddDays(DELDAYS) < System.DateTime.Now)
                    {
                        Directory.Delete(dir, true);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Masks the message, then writes it in chunks. For example, a masked message of 70,000
        /// characters becomes three entries of 32,766, 32,766 and 4,468 characters. Write errors,
        /// including a null event log, are swallowed.
        /// </summary>
        private void WriteEntry(String msg, EventLogEntryType type)
        {
            try
            {
                // ChangeMessage lowercases the whole text, so everything written to the event log
                // is in lower case. File and console output are not masked.
                msg = this.ChangeMessage(msg);
                if (msg.Length > MAX_MSG_LENGTH)
                {
                    int len = MAX_MSG_LENGTH;
                    int start = 0;
                    while (len > 0)
                    {
                        mLog.WriteEntry(msg.Substring(start, len), type);
                        start += MAX_MSG_LENGTH;
                        len = msg.Length - start;
                        if (len > MAX_MSG_LENGTH)
                        {
                            len = MAX_MSG_LENGTH;
                        }
                    }
                }
                else
                {
                    mLog.WriteEntry(msg, type);
                }
            }
            catch
            {
            }
        }

        public bool IsDebugEnabled
        {
            get { return mIsDebug; }
        }

        /// <summary>
        /// LogToFile checks only the file switch, not the level flags, so the file gets the message
        /// at any level. The event log gets it only if Debug is on, and the console when console
        /// output is on.
        /// </summary>
        public void Debug(String msg)
        {
            LogToFile(JallaZa.Debug, prefix, msg);

            DebugInternal(msg);
            if (m_LogToConsole)
            {
                Console.WriteLine(msg);
            }
        }

        /// <summary>
        /// The exception text, made of its message and stack trace after " : " and a newline, goes
        /// to the file, event log and console alike.
        /// </summary>
        public void Debug(String msg, Exception e)
        {
            LogToFile(JallaZa.Debug, prefix, string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));

            DebugInternal(msg, e);

            if (m_LogToConsole)
            {
                Console.WriteLine(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
            }
        }

        /// <summary>
        /// Event log entries from this level use the Information type, with "DEBUG:" before the
        /// message so they can be told apart from Info entries.
        /// </summary>
        private void DebugInternal(String msg)
        {
            if (!mIsDebug)
            {
                return;
            }
            if (!String.Equals(mJobid, String.Empty))
            {
                msg = "[" + mJobid + "]" + "\t" + msg;
            }

            // The prefix goes on its own first line, followed by the job-id-tagged message.
            WriteEntry(string.Format("{0}\nDEBUG:{1}", prefix, msg), EventLogEntryType.Information);
        }

        private void DebugInternal(string msg, Exception e)
        {
            this.DebugInternal(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
        }

        public bool IsInfoEnabled
        {
            get { return mIsInfo; }
        }

        /// <summary>
        /// Same order of outputs as Debug. The event log entry has no level marker and uses the
        /// Information type.
        /// </summary>
        public void Info(String msg)
        {
            LogToFile(JallaZa.Info, prefix, msg);

            InfoInternal(msg);
            if (m_LogToConsole)
            {
                Console.WriteLine(msg);
            }
        }

        public void Info(String msg, Exception e)
        {
            LogToFile(JallaZa.Info, prefix, string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));

            InfoInternal(msg, e);

            if (m_LogToConsole)
            {
                Console.WriteLine(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
            }
        }

        private void InfoInternal(String msg)
        {
            if (!mIsInfo)
            {
                return;
            }
            if (!String.Equals(mJobid, String.Empty))
            {
                msg = "[" + mJobid + "]" + "\t" + msg;
            }

            WriteEntry(string.Format("{0}\n{1}", prefix, msg), EventLogEntryType.Information);
        }

        private void InfoInternal(string msg, Exception e)
        {
            this.InfoInternal(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
        }

        public bool IsWarnEnabled
        {
            get { return mIsWarn; }
        }

        /// <summary>
        /// Same order of outputs as Debug. Warnings become Warning entries in the event log.
        /// </summary>
        public void Warn(String msg)
        {
            LogToFile(JallaZa.Warn, prefix, msg);

            WarnInternal(msg);
            if (m_LogToConsole)
            {
                Console.WriteLine(msg);
            }
        }

        public void Warn(String msg, Exception e)
        {
            LogToFile(JallaZa.Warn, prefix, string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));

            WarnInternal(msg, e);

            if (m_LogToConsole)
            {
                Console.WriteLine(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
            }
        }

        private void WarnInternal(String msg)
        {
            if (!mIsWarn)
            {
                return;
            }
            if (!String.Equals(mJobid, String.Empty))
            {
                msg = "[" + mJobid + "]" + "\t" + msg;
            }

            WriteEntry(string.Format("{0}\n{1}", prefix, msg), EventLogEntryType.Warning);
        }

        private void WarnInternal(string msg, Exception e)
        {
            this.WarnInternal(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
        }

        public bool IsErrorEnabled
        {
            get { return mIsError; }
        }

        /// <summary>
        /// Same order of outputs as Debug. Errors become Error entries in the event log. The Log
        /// and EdgeLog overloads also call this to report a wrong parameter count.
        /// </summary>
        public void Error(String msg)
        {
            LogToFile(JallaZa.Error, prefix, msg);

            ErrorInternal(msg);
            if (m_LogToConsole)
            {
                Console.WriteLine(msg);
            }
        }

        public void Error(String msg, Exception e)
        {
            LogToFile(JallaZa.Error, prefix, string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));

            ErrorInternal(msg, e);

            if (m_LogToConsole)
            {
                Console.WriteLine(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
            }
        }

        private void ErrorInternal(String msg)
        {
            if (!mIsError)
            {
                return;
            }
            if (!String.Equals(mJobid, String.Empty))
            {
                msg = "[" + mJobid + "]" + "\t" + msg;
            }

            WriteEntry(string.Format("{0}\n{1}", prefix, msg), EventLogEntryType.Error);
        }

        private void ErrorInternal(string msg, Exception e)
        {
            this.ErrorInternal(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
        }

        /// <summary>
        /// The switch is static, so calling this or the other Enable methods on any instance
        /// changes output for every logger in the process.
        /// </summary>
        public void EnableConsoleLogging(bool enable)
        {
            m_LogToConsole = enable;
        }

        public void EnableEventViewerLogging(bool enable)
        {
            m_LogToEventViewer = enable;
        }

        public void EnableDebugPortLogging(bool enable)
        {
            m_LogToDebugPort = enable;
        }

        public void EnableLogFileLogging(bool enable)
        {
            m_LogToLogFile = enable;
        }

        /// <summary>
        /// Formats the template for formatStrId and sends it to each enabled output at the given
        /// severity. If the argument count differs from the template's count, it logs an Error
        /// naming the id and returns without writing the message. An unknown id or a failed format
        /// falls back to "[id]" followed by each argument after a tab.
        /// </summary>
        public void Log(JallaZa severity, String formatStrId, params object[] args)
        {
            int s = sizeof(Int32);
            s.GetType();
            string message;
            try
            {
                if (args.Length != ((LogStruct)mloght[formatStrId]).parcount)
                {
                    Error("Wrong Log Params Count:" + formatStrId);
                    return;
                }
                message = "[" + formatStrId + "]" + "\n" + string.Format(((LogStruct)mloght[formatStrId]).message, args);

            }
            catch (Exception)
            {
                message = "[" + formatStrId + "]";
                foreach (object arg in args)
                {
                    message = message + "\t" + arg;
                }
            }
            try
            {
                Assembly assembly = Assembly.GetAssembly(s.GetType());
                // GetCallingAssembly here gives the assembly that called Log, and that file's
                // version is appended on its own line in brackets. If it cannot be read, the
                // message is sent without it.
                string version = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetCallingAssembly().Location).FileVersion;
                message = message + "\n[" + version + "]";
            }
            catch
            {
            }

            // File output is gated here as well as in LogToFile. Event log output is gated by
            // m_LogToEventViewer, and the *Internal calls still apply the level flags.
            if (m_LogToLogFile)
            {
                LogToFile(severity, prefix, message);
            }
            if (m_LogToEventViewer)
            {
                switch (severity)
                {
                    case JallaZa.Error:
                        ErrorInternal(message);
                        break;
                    case JallaZa.Warn:
                        WarnInternal(message);
                        break;
                    case JallaZa.Info:
                        InfoInternal(message);
                        break;
                    case JallaZa.Debug:
                        DebugInternal(message);
                        break;
                }
            }

            if (m_LogToConsole)
            {
                // The console line reads: sortable "s" timestamp, then [process id-thread
                // id-prefix], then the message.
                Console.WriteLine("{0} [{1}-{2}-{3}] {4}",
                    DateTime.Now.ToString("s"),
                    Process.GetCurrentProcess().Id,
                    Thread.CurrentThread.ManagedThreadId,
                    prefix, message);
            }

            if (m_LogToDebugPort)
            {
            }
        }

        /// <summary>
        /// Here the severity comes from the level stored with the template. A count mismatch logs
        /// an Error but still formats and writes the message if string.Format succeeds. An unknown
        /// id, or a format that throws, clears inMessTable, and the fallback text is sent as a
        /// warning.
        /// </summary>
        public void Log(String formatStrId, params object[] args)
        {
            int s = sizeof(Int32);
            s.GetType();
            string message = string.Empty;
            bool inMessTable = true;
            try
            {
                if (args.Length != ((LogStruct)mloght[formatStrId]).parcount)
                {
                    Error("Wrong Log Params Count:" + formatStrId);
                }
                message = "[" + formatStrId + "]" + "\n" + string.Format(((LogStruct)mloght[formatStrId]).message, args);

            }
            catch
            {
                message = "[" + formatStrId + "]";
                foreach (object arg in args)
                {
                    message = message + "\t" + arg;
                }
                inMessTable = false;
            }
            try
            {
                Assembly assembly = Assembly.GetAssembly(s.GetType());
                string version = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetCallingAssembly().Location).FileVersion;
                message = message + "\n[" + version + "]";
            }
            catch
            {
            }

            if (m_LogToLogFile)
            {
                if (inMessTable)
                {
                    // The stored level is compared against the integer values of JallaZa. A level
                    // that matches none of the four cases writes no file record.
                    switch (((LogStruct)mloght[formatStrId]).level)
                    {
                        case (int)JallaZa.Error:
                            LogToFile(JallaZa.Error, prefix, message);
                            break;
                        case (int)JallaZa.Warn:
                            LogToFile(JallaZa.Warn, prefix, message);
                            break;
                        case (int)JallaZa.Info:
                            LogToFile(JallaZa.Info, prefix, message);
                            break;
                        case (int)JallaZa.Debug:
                            LogToFile(JallaZa.Debug, prefix, message);
                            break;
                    }
                }
                else
                {
                    LogToFile(JallaZa.Warn, prefix, message);
                }
            }
            if (m_LogToEventViewer)
            {
                if (inMessTable)
                {
                    // The same level routing applies to the event log. An unmatched level writes
                    // no event log entry, but the console output below still appears.
                    switch (((LogStruct)mloght[formatStrId]).level)
                    {
                        case (int)JallaZa.Error:
                            ErrorInternal(message);
                            break;
                        case (int)JallaZa.Warn:
                            WarnInternal(message);
                            break;
                        case (int)JallaZa.Info:
                            InfoInternal(message);
                            break;
                        case (int)JallaZa.Debug:
                            DebugInternal(message);
                            break;
                    }
                }
                else
                {
                    WarnInternal(message);
                }
            }

            if (m_LogToConsole)
            {
                Console.WriteLine("{0} [{1}-{2}-{3}] {4}",
                    DateTime.Now.ToString("s"),
                    Process.GetCurrentProcess().Id,
                    Thread.CurrentThread.ManagedThreadId,
                    prefix, message);
            }

            if (m_LogToDebugPort)
            {
            }
        }

        /// <summary>
        /// There is no parameter-count check here. The event log gets the exception's message and
        /// stack trace through the two-argument *Internal overloads, while the file record holds
        /// only the formatted message. The console line adds the exception's type name, message and
        /// stack trace.
        /// </summary>
        public void Log(JallaZa severity, Exception e, String formatStrId, params object[] args)
        {
            int s = sizeof(Int32);
            s.GetType();
            string message = null;
            try
            {
                message = "[" + formatStrId + "]" + "\n" + string.Format(((LogStruct)mloght[formatStrId]).message, args);
            }
            catch (Exception)
            {
                message = "[" + formatStrId + "]";
                foreach (object arg in args)
                {
                    message = message + "\t" + arg;
                }
            }
            try
            {
                Assembly assembly = Assembly.GetAssembly(s.GetType());
                string version = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetCallingAssembly().Location).FileVersion;
                message = message + "\n[" + version + "]";
            }
            catch
            {
            }
            if (m_LogToLogFile)
            {
                LogToFile(severity, prefix, message);
            }
            if (m_LogToEventViewer)
            {
                switch (severity)
                {
                    case JallaZa.Error:
                        ErrorInternal(message, e);
                        break;
                    case JallaZa.Warn:
                        WarnInternal(message, e);
                        break;
                    case JallaZa.Info:
                        InfoInternal(message, e);
                        break;
                    case JallaZa.Debug:
                        DebugInternal(message, e);
                        break;
                }
            }

            if (m_LogToConsole)
            {
                Console.WriteLine("{0} [{1}-{2}-{3}] {4}\nError details({5}): {6}\n{7}",
                    DateTime.Now.ToString("s"),
                    Process.GetCurrentProcess().Id,
                    Thread.CurrentThread.ManagedThreadId,
                    prefix, message, e.GetType().Name, e.Message, e.StackTrace);
            }

            if (m_LogToDebugPort)
            {
            }
        }

        /// <summary>
        /// Appends one record to &lt;daily folder&gt;\&lt;process name&gt;.log. The record is an
        /// optional [jobid], a severity word, the time, [thread name-managed id], the instance
        /// prefix, then the message and a dashed line. It returns false only when file logging is
        /// off; every other path, failures included, returns true.
        /// </summary>
        private bool LogToFile(JallaZa severity, string prifix, String msg)
        {
            try
            {
                if (!m_LogToLogFile)
                {
                    return false;
                }

                // The daily folder path is fixed at construction, so the folder is recreated here
                // if CleanLogFolder or anything else removed it.
                if (!Directory.Exists(mLogFilePath))
                {
                    Directory.CreateDirectory(mLogFilePath);
                }

                string currentProcessName = Process.GetCurrentProcess().ProcessName;
                string logfile = mLogFilePath + "\\" + currentProcessName + ".log";

                StringBuilder sb = new StringBuilder();
                if (!String.Equals(mJobid, String.Empty))
                {
                    sb.Append("[" + mJobid + "]" + "\t");
                }
                switch (severity)
                {
                    case JallaZa.Error:
                        sb.Append("Error" + "\t");
                        break;
                    case JallaZa.Warn:
                        sb.Append("Warn" + "\t");
                        break;
                    case JallaZa.Info:
                        sb.Append("Info" + "\t");
                        break;
                    case JallaZa.Debug:
                        sb.Append("Debug" + "\t");
                        break;
                }

                sb.Append(DateTime.Now.ToString());
                sb.Append("\t[");
                sb.Append(Thread.CurrentThread.Name);
                sb.Append("-");
                sb.Append(Thread.CurrentThread.ManagedThreadId.ToString());
                sb.Append("]\t");
                sb.Append(prefix);
                sb.Append("\r\n");
                sb.Append(msg);
                sb.Append("\r\n------------------------------------------------------\r\n");

                Mutex mut = null;

                try
                {
                    // Gain mutex protection and write it.

                    bool mutexIsNew;
                    // The named mutex is system-wide, so writers in different processes using this
                    // logger take turns. If the name is new, this thread owns it at once; if it
                    // already exists, the ownership request is ignored and WaitOne waits for it.
                    mut = new Mutex(true, "EvtaBexFileMutex20080613", out mutexIsNew);
                    if (!mutexIsNew)
                    {
                        mut.WaitOne();
                    }

                    File.AppendAllText(logfile, sb.ToString());

                    // if log file too big.
                    FileInfo info = new FileInfo(logfile);
                    // Rollover happens after the append, so a file can pass m_LogFileSize by one
                    // record. For example, with .log.1 and .log.2 present, the file becomes .log.3
                    // and the next record starts a new .log file.
                    if (info.Length >= m_LogFileSize)
                    {
                        int i = 1;
                        while (File.Exists(logfile + "." + i.ToString()))
                        {
                            i++;
                        }
                        File.Move(logfile, logfile + "." + i.ToString());
                    }

                    string[] files = Directory.GetFiles(mLogFilePath);

                    foreach (string file in files)
                    {
                        info = new FileInfo(file);
                        // Runs on every write while the mutex is held: files in the daily folder
                        // last written more than 7 days ago are deleted.
                        if (info.LastWriteTime < DateTime.Now.AddDays(-7.0))
                        {
                            File.Delete(file);
                        }
                    }
                }
                finally
                {
                    // Errors from ReleaseMutex are swallowed so they cannot escape LogToFile,
                    // whose outer catch already hides every other failure.
                    try
                    {
                        if (mut != null)
                        {
                            mut.ReleaseMutex();
                        }
                    }
                    catch
                    {
                    }

                }
            }
            catch
            {
            }

            return true;
        }

        /// <summary>
        /// Works like Log with a severity, with three differences. The template text follows "[id]"
        /// after a tab. An unknown id is first tried as a format string itself, then used as is.
        /// The trailer also carries the calling assembly's full name and the stored platform text.
        /// Event log output goes through the public Error/Warn/Info/Debug, which write their own
        /// file and console output as well.
        /// </summary>
        public void EdgeLog(JallaZa severity, string formatStrId, params object[] args)
        {
            int s = sizeof(Int32);
            s.GetType();
            string message;
            try
            {
                if (args.Length != ((LogStruct)mloght[formatStrId]).parcount)
                {
                    Error("Wrong Log Params Count:" + formatStrId);
                    return;
                }
                message = "[" + formatStrId + "]" + "\t" + string.Format(((LogStruct)mloght[formatStrId]).message, args); ;
            }
            catch (Exception)
            {
                try
                {
                    // For example, EdgeLog(sev, "Copied {0} items", 5) with no template "Copied
                    // {0} items" gives "Copied 5 items". If the format throws, the id text is used
                    // unchanged.
                    message = string.Format(formatStrId, args);
                }
                catch
                {
                    message = formatStrId;
                }
            }
            try
            {
                Assembly assembly = Assembly.GetAssembly(s.GetType());
                string version = FileVersionInfo.GetVersionInfo(Assembly.GetCallingAssembly().Location).FileVersion;

                // The message ends up as two spaces, the message, a tab, then "[<assembly full
                // name> File Version:<version><platform text> ]". If reading the version throws,
                // nothing is appended.
                message = " " + message + "\t[" +
                Assembly.GetCallingAssembly().FullName.ToString() +
                 " File Version:" + version;
                message = " " + message + mSPAndOSVersion + " ]";
            }
            catch
            {
            }

            if (m_LogToLogFile)
            {
                LogToFile(severity, prefix, message);
            }

            if (m_LogToEventViewer)
            {
                switch (severity)
                {
                    case JallaZa.Error:
                        this.Error(message);
                        break;
                    case JallaZa.Warn:
                        this.Warn(message);
                        break;
                    case JallaZa.Info:
                        this.Info(message);
                        break;
                    case JallaZa.Debug:
                        this.Debug(message);
                        break;
                }
            }

            if (m_LogToConsole)
            {
                Console.WriteLine("{0} [{1}-{2}-{3}] {4}",
                    DateTime.Now.ToString("s"),
                    Process.GetCurrentProcess().Id,
                    Thread.CurrentThread.ManagedThreadId,
                     prefix, message);
            }

            if (m_LogToDebugPort)
            {
            }
        }

        /// <summary>
        /// Passing an empty string turns the [jobid] tag off again for this instance.
        /// </summary>
        public void SetCurrentJobid(string jobid)
        {
            mJobid = jobid;
        }

        /// <summary>
        /// Lowercasing first lets the case-sensitive searches for "pass" and "pwd" match any
        /// casing. "pwd" is then masked over the output of the "pass" pass. If the message is null,
        /// ToLower throws and null is returned.
        /// </summary>
        private string ChangeMessage(string msg)
        {
            try
            {
                msg = msg.ToLower();
                msg = Replace(msg, "pass");
                msg = Replace(msg, "pwd");
            }
            catch (Exception)
            {
            }
            return msg;
        }

        /// <summary>
        /// Cuts the message into segments that each end 18 characters past a key hit, masks each
        /// segment, drops the rest of the value up to the next whitespace, and appends the rest
        /// unchanged. With no hit the message is returned as is.
        /// </summary>
        private string Replace(string msg, string key)
        {
            string tmp = "";
            try
            {
                int position = 0;
                int count = msg.Length;
                int pos = msg.IndexOf(key, position);
                bool flag = true;
                // Worked example for "a pass=abcdefghijklmnopq rest": the hit is at 2 and 2 + 18 =
                // 20 is within the length of 29, so the segment is the first 20 characters.
                while (pos > 0)
                {
                    if (pos + 18 > count)
                    {
                        flag = false;
                        string tmp1 = msg.Substring(position);
                        tmp = tmp + this.ReplacePassword(tmp1, key);
                        position = pos;
                        break;
                    }
                    else
                    {
                        // ReplacePassword turns that segment into "a pass=******". Scanning
                        // resumes at the space at index 24, so "nopq" is skipped, and the tail
                        // gives "a pass=****** rest".
                        string tmp1 = msg.Substring(position, pos + 18 - position);
                        tmp = tmp + this.ReplacePassword(tmp1, key);
                        position = msg.IndexOfAny(new char[] { ' ', '\t', '\r', '\n' }, pos + 18);
                        if (position < 0)
                        {
                            position = count;
                        }
                    }
                    // Searching from position, which is at or past the end of the last window,
                    // keeps a hit from being masked twice.
                    pos = msg.IndexOf(key, position);
                }
                string another = "";
                // flag is false only after a hit near the end, where the remaining text was
                // already appended in masked form.
                if (flag)
                {
                    another = msg.Substring(position);
                    tmp = tmp + another;
                }
            }
            catch (Exception)
            {
            }
            // A null message gives an empty string, because tmp is still empty when msg.Length
            // throws.
            return tmp;
        }
        /// <summary>
        /// Replaces the text from the first key hit with key + "=******". When called from Replace,
        /// the first hit in a segment is the one found there, and the segment ends at or before 18
        /// characters past it. tmplen is then never positive, so the else branch replaces from the
        /// hit to the segment's end. For example, "pass=abcdefghijklm" becomes "pass=******".
        /// </summary>
        private string ReplacePassword(string msg, string key)
        {
            int pos = msg.IndexOf(key);
            if (pos < 0)
            {
                return msg;
            }
            int tmplen = msg.Length - (pos + 18);
            if (tmplen > 0)
            {
                string str1 = msg.Substring(pos + 1, 18);
                msg = msg.Replace(str1, key + "=******");
            }
            else
            {
                string str1 = msg.Substring(pos);
                msg = msg.Replace(str1, key + "=******");
            }
            return msg;
        }
    }
}
