/*
 * Writes log messages into the Windows event log named AgentCommonInterface under source RalmeNo,
 * with four levels whose on/off flags are static and set once by the static constructor. Callers
 * get a logger through GetInstance. It either builds a fresh instance whose prefix names the
 * caller type and the executable's file version, or, once EnableSingleton has run, reuses one
 * shared instance whose prefix is overwritten on each call. Info, Warn and Error check their flag,
 * add the current job id and the prefix, then go through WriteEntry, which lowercases the entry,
 * masks text after "pass" or "pwd" and splits long entries. Every public logging method swallows
 * its own exceptions.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
namespace DradaLio
{
    /// <summary>
    /// Levels are ordered by value; SetLogLevel turns on the chosen level and every level with a
    /// lower value.
    /// </summary>
    public enum JallaZa
    {
        Error = 0,
        Warn = 1,
        Info = 2,
        Debug = 3,
    }
    internal struct LogStruct
    {
        public int level;
        public int parcount;
        public string message;
    }

    public class EvtaBex
    {
        #region Switch LogLevel
        /// <summary>
        /// Largest number of characters WriteEntry puts in one event entry; longer text becomes
        /// several consecutive entries.
        /// </summary>
        private const int MAX_MSG_LENGTH = 32766;
        private const string mSMSPS = "SMMOSS";
        /// <summary>
        /// Starts below every level, so the static constructor always takes its branch and assigns
        /// Debug.
        /// </summary>
        private static int logLevel = -1;
        private static bool mIsDebug = false;
        private static bool mIsInfo = false;
        private static bool mIsWarn = false;
        private static bool mIsError = false;

        /// <summary>
        /// One EventLog shared by all instances. If its creation throws, it stays null and
        /// SetLogLevel never runs, so every level flag stays off and nothing is written.
        /// </summary>
        private static EventLog mLog;
        /// <summary>
        /// Per instance; for the shared singleton it is rewritten by SetPrefix on every GetInstance
        /// call.
        /// </summary>
        private string prefix = null;
        private static string mEventType = string.Empty;
        private static string mSPAndOSVersion = "";
        private static string mLogFilePath = string.Empty;
        private static readonly int DELDAYS = 7;
        /// <summary>
        /// Static, so a job id set through any instance tags entries from every logger.
        /// </summary>
        private static string mJobid = string.Empty;
        private static bool bSingleton = false;
        private static string mCIID = string.Empty;

        /// <summary>
        /// Created by its field initializer with a null prefix; GetInstance fills the prefix
        /// through SetPrefix before handing it out.
        /// </summary>
        private static readonly EvtaBex sSingleInstance = new EvtaBex();
        private static string agentversion = string.Empty;
        private static string historyversion = string.Empty;

        /// <summary>
        /// Static field initializers, including sSingleInstance and the m_LogTo flags further down,
        /// run in textual order before this body. SetLogLevel's assignment to m_LogToLogFile is
        /// therefore not undone by that field's initializer.
        /// </summary>
        static EvtaBex()
        {
            try
            {
                mLog = new EventLog("RalmeNo", ".", "AgentCommonInterface");

                if (logLevel < 0)
                {
                    try
                    {
                        // With Debug, SetLogLevel turns on Debug, Info, Warn and Error.
                        logLevel = (int)JallaZa.Debug;
                    }
                    catch (Exception ex)
                    {
                        mLog.WriteEntry("Error when create Logger : " + ex.Message, EventLogEntryType.Error);
                        logLevel = (int)JallaZa.Debug;
                    }
                }

                SetLogLevel();
            }
            catch (Exception exc)
            {
                Console.WriteLine("init Logger error : " + exc.StackTrace);
            }
        }

        private string version = "0.0";
        public string eventLogSource = "RalmeNo";

        #endregion

        private EvtaBex()
        {
        }

        /// <summary>
        /// Example prefix: "Ns.Caller,1.2\t[agent version=1.2]", with the file version read twice,
        /// once through GetPrefix and once here.
        /// </summary>
        private EvtaBex(Type type)
        {
            prefix = GetPrefix(type);

            prefix = prefix + "\t[agent version=" + GetPackageVersion() + "]";
        }

        /// <summary>
        /// In singleton mode the shared instance's prefix is renamed to the caller's type, so every
        /// holder of that instance logs under the most recent caller's type. Any exception, such as
        /// one from reading the file version, makes this return null without writing a log entry.
        /// </summary>
        public static EvtaBex GetInstance(Type type)
        {
            try
            {
                if (bSingleton)
                {
                    SetPrefix(type);
                    return sSingleInstance;
                }
                else
                {
                    return new EvtaBex(type);
                }
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// Affects only later GetInstance calls; loggers already built keep their own prefix.
        /// Nothing in the shown code turns it off again.
        /// </summary>
        public static void EnableSingleton()
        {
            bSingleton = true;
        }

        /// <summary>
        /// Unlike the private constructor, the bracket reads "current version" and that version is
        /// not trimmed. It throws if GetPrefix cannot read the version, which GetInstance turns
        /// into null.
        /// </summary>
        public static void SetPrefix(Type type)
        {
            sSingleInstance.prefix = sSingleInstance.GetPrefix(type);

            string agent_Ver = string.Empty;
            FileInfo file = new FileInfo(Application.ExecutablePath);
            agent_Ver = FileVersionInfo.GetVersionInfo(file.FullName).FileVersion;

            sSingleInstance.prefix += "\t[current version=" + agent_Ver + "]";
        }

        /// <summary>
        /// Also stores the version in the instance field as a side effect.
        /// </summary>
        private string GetPrefix(Type type)
        {
            version = GetPackageVersion();
            return type.FullName + "," + version;
        }

        /// <summary>
        /// Reads the file version of the running executable. When the file has no version resource,
        /// FileVersion is null and Trim throws.
        /// </summary>
        private string GetPackageVersion()
        {

            string ver = string.Empty;

            FileInfo file = new FileInfo(Application.ExecutablePath);

            ver = FileVersionInfo.GetVersionInfo(file.FullName).FileVersion;

            return ver.Trim();

        }

        #region
        /// <summary>
        /// Example: "Agent.exe" (9 characters) becomes "Agent" by cutting the last 4. Names under 5
        /// characters, or a failure while reading, give "NoName".
        /// </summary>
        private static string GetApplicationName()
        {
            string applicationName = "NoName";
            try
            {
                applicationName = AppDomain.CurrentDomain.FriendlyName;
                if (applicationName == null || applicationName.Length < 5)
                {
                    applicationName = "NoName";
                }
                else
                {
                    applicationName = applicationName.Substring(0, applicationName.Length - 4);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message + "\n" + e.StackTrace);
            }
            return applicationName;
        }

        /// <summary>
        /// Set the loglevel.
        /// </summary>
        private static void SetLogLevel()
        {
            // Values outside 0 to 4 match no case and leave every flag off. The flags are only set
            // here, never cleared. Level 4 is the only one that also turns on the log-file flag.
            switch (logLevel)
            {
                case (int)JallaZa.Debug + 1:
                    m_LogToLogFile = true;
                    mIsDebug = true;
                    mIsInfo = true;
                    mIsWarn = true;
                    mIsError = true;
                    break;
                case (int)JallaZa.Debug:
                    mIsDebug = true;
                    mIsInfo = true;
                    mIsWarn = true;
                    mIsError = true;
                    break;
                case (int)JallaZa.Info:
                    mIsInfo = true;
                    mIsWarn = true;
                    mIsError = true;
                    break;
                case (int)JallaZa.Warn:
                    mIsWarn = true;
                    mIsError = true;
                    break;
                case (int)JallaZa.Error:
                    mIsError = true;
                    break;
            }
        }

        private void WriteEntry(string msg, EventLogEntryType type)
        {
            try
            {
                // Masking runs first, so the split below counts characters of the lowercased,
                // masked text.
                msg = ChangeMessage(msg);

                // Example: 70000 characters gives entries of 32766 (from 0), 32766 (from 32766)
                // and 4468 (from 65532). After that len turns negative and the loop stops.
                if (msg.Length > MAX_MSG_LENGTH)
                {
                    int len = MAX_MSG_LENGTH;
                    int index = 0;
                    while (len > 0)
                    {
                        mLog.WriteEntry(msg.Substring(index, len), type);
                        index += MAX_MSG_LENGTH;
                        len = msg.Length - index;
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

        /// <summary>
        /// The level flags are static, so every instance answers the same for this and the other
        /// Is...Enabled properties.
        /// </summary>
        public bool IsDebugEnabled
        {
            get
            {
                return mIsDebug;
            }
        }

        public void Debug(string msg)
        {
            try
            {
                DebugInternal(msg);
                // The console copy is the raw message, without prefix, job id or masking.
                if (m_LogToConsole)
                {
                    Console.WriteLine(msg);
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// A null exception throws while the console text is formatted; the catch swallows it and
        /// nothing is printed.
        /// </summary>
        public void Debug(string msg, Exception e)
        {
            try
            {
                DebugInternal(msg, e);
                if (m_LogToConsole)
                {
                    Console.WriteLine(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
                }
            }
            catch
            {
            }
       }

        private void DebugInternal(string msg)
        {
            if (mIsDebug)
            {
            }
        }

        private void DebugInternal(string msg, Exception e)
        {
        }

        public bool IsInfoEnabled
        {
            get
            {
                return mIsInfo;
            }
        }

        public void Info(string msg)
        {
            try
            {
                InfoInternal(msg);
                if (m_LogToConsole)
                {
                    Console.WriteLine(msg);
                }
            }
            catch
            {
            }
        }

        public void Info(string msg, Exception e)
        {
            try
            {
                InfoInternal(msg, e);
                if (m_LogToConsole)
                {
                    Console.WriteLine(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Entry layout: the prefix, a newline, then "[jobid]\t" when a job id is set, then the
        /// message. Example: "Ns.Caller,1.2\t[agent version=1.2]\n[42]\tstarted", lowercased later
        /// by WriteEntry.
        /// </summary>
        private void InfoInternal(string msg)
        {
            if (!mIsInfo)
            {
                return;
            }

            // A null job id also passes this test and yields "[]\t".
            if (mJobid != string.Empty)
            {
                msg = "[" + mJobid + "]\t" + msg;
            }

            WriteEntry(string.Format("{0}\n{1}",prefix, msg), EventLogEntryType.Information);
        }

        /// <summary>
        /// Folds the exception message and stack trace into the entry text, so masking and
        /// splitting apply to the stack trace too. A null exception throws here and is caught by
        /// Info.
        /// </summary>
        private void InfoInternal(string msg, Exception e)
        {
            InfoInternal(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));            
        }

        public bool IsWarnEnabled
        {
            get
            {
                return mIsWarn;
            }
        }

        public void Warn(string msg)
        {
            try
            {
                WarnInternal(msg);
                if (m_LogToConsole)
                {
                    Console.WriteLine(msg);
                }
            }
            catch
            {
            }
        }

        public void Warn(string msg, Exception e)
        {
            try
            {
                WarnInternal(msg, e);
                if (m_LogToConsole)
                {
                    Console.WriteLine(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same flow as InfoInternal, gated by the warn flag and written as a Warning entry.
        /// </summary>
        private void WarnInternal(string msg)
        {
            if (!mIsWarn)
            {
                return;
            }

            if (mJobid != string.Empty)
            {
                msg = "[" + mJobid + "]\t" + msg;
            }

            WriteEntry(string.Format("{0}\n{1}", prefix, msg), EventLogEntryType.Warning);
        }

        private void WarnInternal(string msg, Exception e)
        {
            WarnInternal(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
        }

        public bool IsErrorEnabled
        {
            get
            {
                return mIsError;
            }
        }

        public void Error(string msg)
        {
            try
            {
                ErrorInternal(msg);
                if (m_LogToConsole)
                {
                    Console.WriteLine(msg);
                }
            }
            catch
            {
            }
        }

        public void Error(string msg, Exception e)
        {

            try
            {
                ErrorInternal(msg, e);
                if (m_LogToConsole)
                {
                    Console.WriteLine(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same flow as InfoInternal, gated by the error flag and written as an Error entry.
        /// </summary>
        private void ErrorInternal(string msg)
        {
            if (!mIsError)
            {
                return;
            }

            if (mJobid != string.Empty)
            {
                msg = "[" + mJobid + "]\t" + msg;
            }

            WriteEntry(string.Format("{0}\n{1}", prefix, msg), EventLogEntryType.Error);
        }

        private void ErrorInternal(string msg, Exception e)
        {
            ErrorInternal(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
        }

        /// <summary>
        /// These switches are static, so setting them through any instance changes output for every
        /// logger.
        /// </summary>
        private static bool m_LogToConsole = false;
        private static bool m_LogToEventViewer = true;
        private static bool m_LogToDebugPort = false;
        /// <summary>
        /// Also set by SetLogLevel at level 4.
        /// </summary>
        private static bool m_LogToLogFile = false;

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
            // Turning this on also switches later GetInstance calls to the shared instance;
            // turning it off leaves singleton mode on.
            if (enable)
            {
                EnableSingleton();
            }
            m_LogToLogFile = enable;
        }

        /// <summary>
        /// Passing an empty string stops the "[jobid]" tag on later entries.
        /// </summary>
        public void SetCurrentJobid(string jobid)
        {
            mJobid = jobid;
        }

        /// <summary>
        /// The method is used to set the log size.
        /// </summary>
        /// <param name="size"></param>
        public void SetLogSize(long size)
        {
            // The value is in kilobytes and applies to the one EventLog shared by all instances.
            // Unlike the logging methods, this method does not catch exceptions.
            mLog.MaximumKilobytes = size;
        }

        //Change message for bug#22248.
        private string ChangeMessage(string msg)
        {
            try
            {
                // The whole entry, prefix and stack traces included, is stored in lower case. The
                // "pwd" pass runs on the output of the "pass" pass.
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
        /// Walks through matches of the key and cuts the message into segments that end 18
        /// characters past each match. That way the key and the text after it are masked together;
        /// the rest of the value up to the next whitespace is dropped.
        /// A match within the last 18 characters takes the rest of the message as the final
        /// segment.
        /// </summary>
        private string Replace(string msg, string key)
        {
            string newMsg = "";

            try
            {
                int start = 0;
                int length = msg.Length;
                // start marks where the next unprocessed segment begins; each search for the key
                // resumes from it.
                int indexed = msg.IndexOf(key, start, StringComparison.OrdinalIgnoreCase);
                bool isF = true;
                while (indexed > 0)
                {
                    if (indexed + 18 > length)
                    {
                        isF = false;
                        string tmpmsg99 = msg.Substring(start);
                        newMsg += ReplacePassword(tmpmsg99, key);
                        start = indexed;
                        break;
                    }

                    // Example: a 40-character message with a match at 10 gives a segment from 0 of
                    // length 10 + 18 - 0 = 28.
                    string tmpmsg = msg.Substring(start, indexed + 18 - start);
                    newMsg += ReplacePassword(tmpmsg, key);

                    // With no whitespace left, start jumps to the end of the message. The next
                    // IndexOf from that position finds nothing and ends the loop.
                    start = msg.IndexOfAny(new char[] { ' ', '\t', '\r', '\n' }, indexed + 18);
                    if (start < 0)
                    {
                        start = length;
                    }
                    indexed = msg.IndexOf(key, start, StringComparison.OrdinalIgnoreCase);
                }

                string flog = "";
                // The untouched tail after the last segment is appended only when the loop did not
                // hit the near-end case. With no match at all, this returns the whole message
                // unchanged.
                if (isF)
                {
                    flog = msg.Substring(start);
                    newMsg += flog;
                    return newMsg;
                }
                else
                {
                    return newMsg;
                }

            }
            catch (Exception)
            {
            }

            // Reached only after an exception; it returns whatever had been built up to that
            // point.
            return newMsg;
        }

        /// <summary>
        /// When called from Replace, each segment ends exactly 18 characters past the match or
        /// sooner, so length is zero or negative. The else branch then replaces everything from the
        /// key on with key=******. Example: a 28-character segment with the key at 10 gives 28 - 28
        /// = 0.
        /// </summary>
        private string ReplacePassword(string msg, string key)
        {
            int indexed = msg.IndexOf(key, StringComparison.OrdinalIgnoreCase);

            if (indexed < 0)
            {
                return msg;
            }

            int length = msg.Length - (indexed + 18);

            if (length > 0)
            {
                string flog = msg.Substring(indexed + 1, 18);
                msg = msg.Replace(flog, key + "=******");
            }
            else
            {
                string flog = msg.Substring(indexed);
                msg = msg.Replace(flog, key + "=******");
            }

            return msg;

        }
    }
#endregion
}
