using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;


namespace ElbeTix
{
    /// <summary>
    /// Summary description for EvtaBex.
    /// 
    /// Logger will be saved in EventLog.
    /// </summary>
    public class EvtaBex
    {
        /// <summary>
        /// Chunk size WriteEntry uses to split long messages into several entries.
        /// </summary>
        private const int MAX_MSG_LENGTH = 32766;   // maximum message length
        private const string mSMSPS = "SMMOSS"; // sm moss ps

        // logger -1 : no init or init failed
        //         4 : log everything and mark log file logging
        //         3 : log everything
        //         2 : log info, warn, error
        //         1 : log warn and error
        //         0 : log error
        private static int logLevel = -1;
        
        private static bool mIsDebug = false;
        private static bool mIsInfo = false;
        private static bool mIsWarn = false;
        private static bool mIsError = false;

        // Windows Event Log
        private static System.Diagnostics.EventLog mLog;

        private String prefix;  // printed string format will be : [prefix]\nmessage
        private String version = "0.0";
        public String eventLogSource = "RalmeNo";

        private static string mEventType = String.Empty;
        private static string mSPAndOSVersion= "";
        private static string mLogFilePath = string.Empty;

        private static readonly int DELDAYS = 7;

        private static string mJobid = string.Empty;    // current job id

        // thread safe singleton. 
        // See http://en.wikipedia.org/wiki/Singleton_pattern#The_Double-Check_Locking_pattern
        private static bool bSingleton = false;     // true if enable singleton

        private static string mCIID = string.Empty; // CI ID
        
        // Thread safe singleton
        private static readonly EvtaBex sSingleInstance = new EvtaBex();

        private static string agentversion = string.Empty;
        private static string historyversion= string.Empty;
        private static bool m_LogToConsole = false;
        private static bool m_LogToEventViewer = true;
        private static bool m_LogToDebugPort = false;
        private static bool m_LogToLogFile = false;        

        /// <summary>
        /// Just create an object 
        /// </summary>
        static EvtaBex()
        {
            try
            {
               
                // Log "RalmeNo" on the local machine, with source "ConfigVaultClient " plus the
                // process name. If this throws, mLog stays null and later writes fail silently.
                mLog = new EventLog("RalmeNo", ".", "ConfigVaultClient " + GetApplicationName());   
                //Set log level as TRACE_LEVEL default.
                if (logLevel < 0)
                {
                    try
                    {
                        // The level is always 3 here, so debug, info, warn and error are all on by
                        // default.
                        logLevel = 3;
                    }
                    catch (Exception ex)
                    {
                        mLog.WriteEntry("Error when create Logger : " + ex.Message, EventLogEntryType.Error);
                        logLevel = 3;
                    }
                }
                SetLogLevel();
            }
            catch (Exception e) 
            {
                Console.WriteLine("init Logger error : " + e.StackTrace );
            }
        }

        #region Thread-safe Singleton

        /// <summary>
        /// private constructor for thread safe Singleton
        /// </summary>
        private EvtaBex()
        {
        }

        #endregion

        /// <summary>
        /// Create an object of Logger and each source code file should keep an object only.
        /// </summary>
        private EvtaBex(Type type)
        {
            prefix = GetPrefix(type);
            prefix = prefix + "\t[agent version=" + GetPackageVersion() + "]";
        }

        /// <summary>
        /// get a EvtaBex object. get a singleton object if EnableSingleton, otherwise get a new object.
        /// In general, we call EnableSingleton() at the end of main() and use code like this :
        /// private static readonly EvtaBex mLog = EvtaBex.GetInstance(typeof(Main));
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static EvtaBex GetInstance(Type type)
        {
            try
            {
                // In singleton mode every call rewrites the one shared prefix, so all holders log
                // under the type passed last. The singleton is built by the parameterless
                // constructor, so its prefix is empty until SetPrefix runs.
                if (bSingleton)
                {
                    SetPrefix(type);
                    return sSingleInstance;
                }
                else
                    return new EvtaBex(type);
            }
            catch (Exception)
            {
                // A failure returns null to the caller. One example is an executable without a
                // version resource, where FileVersion is null and Trim throws.
                return null;
            }


        }

        /// <summary>
        /// enable singleton. it is thread safe.
        /// The reasons why we have to use a Singleton for EvtaBex are as follows ...
        /// 1. mLog field in some *.cs file is readonly and thread safe.
        /// 2. client sends a constructor message before call other method, so we need to use singleton and change prefix by calling SetPrefix() and EnableSingleton.
        /// </summary>
        public static void EnableSingleton()
        {
            bSingleton = true;
        }

        /// <summary>
        /// change the prefix for Singleton.
        /// </summary>
        /// <param name="type"></param>
        public static void SetPrefix(Type type)
        {
            sSingleInstance.prefix = sSingleInstance.GetPrefix(type);
            string currentVersion = string.Empty;
            FileInfo fileInfo = new FileInfo(Application.ExecutablePath);
            currentVersion = FileVersionInfo.GetVersionInfo(fileInfo.FullName).FileVersion;
            // The singleton labels the same file version "current version", unlike the "agent
            // version" label of per-type instances.
            sSingleInstance.prefix = sSingleInstance.prefix + "\t[current version=" + currentVersion + "]";
        }

        /// <summary>
        /// prefix for the printed string.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private String GetPrefix(Type type)
        {
            version = GetPackageVersion();
            string printString = type.FullName + "," + version;

            return printString;
        }
        
        /// <summary>
        /// get version of the running executable.
        /// </summary>
        private String GetPackageVersion()
        {
            string agentVersion = string.Empty;
           
            FileInfo fileInfo = new FileInfo(Application.ExecutablePath);
            
            agentVersion = FileVersionInfo.GetVersionInfo(fileInfo.FullName).FileVersion;
            
            return agentVersion.Trim();
        }

        /// <summary>
        /// get name of current proccess.
        /// </summary>
        /// <returns></returns>
        private static String GetApplicationName()
        {
            String processName = "NoName";
            try
            {
                processName = System.AppDomain.CurrentDomain.FriendlyName;
                // Strips the last four characters as a ".exe" suffix, e.g. "Setup.exe" gives
                // "Setup". Names shorter than five characters fall back to "NoName".
                if (processName == null || processName.Length < 5)
                {
                    processName = "NoName";
                }
                else
                {
                    processName = processName.Substring(0, processName.Length - 4);  // remove .exe
                }               

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message + "\n" + e.StackTrace);
            }
            return processName;
        }

        private static void SetLogLevel()
        {
            // Levels are cumulative, and flags are only ever set, never cleared. Any value outside
            // 0 to 4 leaves every flag false.
            switch (logLevel)
            {                
                case 4:
                    m_LogToLogFile = true;
                    mIsDebug = true;
                    mIsInfo = true;
                    mIsWarn = true;
                    mIsError = true;
                    break;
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
                default:
                    break;
            }
        }

        private void WriteEntry(string msg, EventLogEntryType type)
        {
            // Every failure is swallowed so that logging never throws into the caller. This
            // includes a null mLog and a source that cannot be registered on first write without
            // administrative rights.
            try
            {
                msg = ChangeMessage(msg);
                // Masking runs before the length check, so chunks are cut from the masked text.
                // For example, 70000 characters become entries of 32766, 32766 and 4468.
                if (msg.Length > MAX_MSG_LENGTH)
                {
                    int length = MAX_MSG_LENGTH;
                    int start = 0;
                    while (length > 0)
                    {
                        mLog.WriteEntry(msg.Substring(start, length), type);
                        start += MAX_MSG_LENGTH;
                        length = msg.Length - start;
                        if (length > MAX_MSG_LENGTH)
                        {
                            length = MAX_MSG_LENGTH;
                        }
                    }
                }
                else
                {
                    mLog.WriteEntry(msg, type);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Write debug Log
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
                if (m_LogToConsole)
                    Console.WriteLine(msg);
            }
            catch (Exception) { }
        }

        public void Debug(string msg, Exception e)
        {
            try
            {
                DebugInternal(msg, e);
                if (m_LogToConsole)
                    Console.WriteLine(string.Format("{0} : {1}\n{2}",
                        msg, e.Message, e.StackTrace));
            }
            catch (Exception) { }

        }

        private void DebugInternal(string msg)
        {
            if (!mIsDebug)
                return;
        }
     
        private void DebugInternal(string msg, Exception e)
        {
            
        }

        /// <summary>
        /// write info log
        /// </summary>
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
                    Console.WriteLine(msg);
            }
            catch (Exception)
            { 
            }
        }
        public void Info(string msg, Exception e)
        {
            try
            {
                InfoInternal(msg, e);
                if (m_LogToConsole)
                    Console.WriteLine(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
            }
            catch (Exception) { }
        }

        private void InfoInternal(string msg)
        {
            if (!mIsInfo)
                return;

            // mJobid is static, so a job id set through any instance tags every logger's output. A
            // null id still differs from string.Empty and produces "[]".
            if (mJobid != string.Empty)
                msg = "[" + mJobid + "]\t" + msg;
            
            // Entry text is "<prefix>\n<message>"; a null prefix formats as empty.
            WriteEntry(String.Format("{0}\n{1}", prefix, msg),
                EventLogEntryType.Information);
        }

        private void InfoInternal(string msg, Exception e)
        {
            // A null e throws here, and the public overload's catch drops the whole message. The
            // Warn and Error overloads behave the same.
            InfoInternal(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
        }

        /// <summary>
        /// write warning log.
        /// </summary>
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
                     Console.WriteLine(msg);
            }
            catch (Exception) { }
        }

        public void Warn(string msg, Exception e)
        {
            try
            {
                WarnInternal(msg, e);
                if (m_LogToConsole)
                    Console.WriteLine(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace)); 
            }
            catch (Exception) { }
        }

        private void WarnInternal(string msg)
        {
            if (!mIsWarn)
                return;

            if (mJobid != string.Empty)
                msg = "[" + mJobid + "]\t" + msg;

            WriteEntry(String.Format("{0}\n{1}", prefix, msg),
                EventLogEntryType.Warning);

        }

        private void WarnInternal(string msg, Exception e)
        {
            WarnInternal(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
        }

        /// <summary>
        /// write error log.
        /// </summary>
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
                   Console.WriteLine(msg);
            }
            catch (Exception) { }
        }

        public void Error(string msg, Exception e)
        {
            try
            {
                ErrorInternal(msg, e);
                if (m_LogToConsole)
                    Console.WriteLine(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
            }
            catch (Exception) { }
        }

        private void ErrorInternal(string msg)
        {
            if (!mIsError)
                return;

            if (mJobid != string.Empty)
                msg = "[" + mJobid + "]\t" + msg;

            WriteEntry(String.Format("{0}\n{1}", prefix, msg),
                EventLogEntryType.Error);
        }

        private void ErrorInternal(string msg, Exception e)
        {
            ErrorInternal(string.Format("{0} : {1}\n{2}", msg, e.Message, e.StackTrace));
        }

        /// <summary>
        /// Log into console
        /// </summary>
        public void EnableConsoleLogging(bool enable)
        {
            m_LogToConsole = enable;
        }

        /// <summary>
        /// Log into windows event if enable
        /// </summary>
        /// <param name="enable"></param>
        public void EnableEventViewerLogging(bool enable)
        {
            m_LogToEventViewer = enable;
        }

        /// <summary>
        /// Log into DebugView if enable may be useful on debugging
        /// </summary>
        /// <param name="enable"></param>
        public void EnableDebugPortLogging(bool enable)
        {
            m_LogToDebugPort = enable;
        }

        /// <summary>
        /// If enable, enable singleton and mark log file logging.
        /// </summary>
        /// <param name="enable"></param>
        public void EnableLogFileLogging(bool enable)
        {
            // Turning file logging on also switches to singleton mode; turning it off leaves
            // singleton mode on.
            if (enable)
            {
                EnableSingleton();
            }

            m_LogToLogFile = enable;
        }

        /// <summary>
        /// We can find log info from job log, if jobid is not null.
        /// </summary>
        /// <param name="jobid"></param>
        public void SetCurrentJobid(string jobid)
        {
            mJobid = jobid;
        }

        /// <summary>
        /// Set maximum size of Windows log 
        /// </summary>
        /// <param name="size"></param>
        public void SetLogSize(long size)
        {
            // Size is in kilobytes, and the event log accepts only whole multiples of 64 KB. A
            // rejected value or missing rights throw to the caller, because nothing here catches
            // them.
            mLog.MaximumKilobytes = size;
        }

        #region changeMessage

        private string ChangeMessage(string msg)
        {
            try
            {
                // The whole message is lowercased before masking, so everything written to the
                // event log, prefix included, loses its case. Any word containing "pass" or "pwd"
                // is masked too.
                msg = msg.ToLower();

                msg = Replace(msg, "pass");

                msg = Replace(msg, "pwd");
            }
            catch (Exception ex)
            {
                
            }
           

            return msg;
        }

        /// <summary>
        /// Masks each occurrence of key by cutting the text into chunks that end 18 characters
        /// after the keyword start, masking each chunk, dropping any further value text up to the
        /// next whitespace and joining them. Example: "user=a
        /// password=secret123 x" has "pass" at 7. The chunk is the first 25 characters, masked to
        /// "user=a pass=******", and " x" is appended, giving "user=a pass=****** x".
        /// </summary>
        private string Replace(string msg, string key)
        {
            string result = "";
            try
            {
                int start = 0;
                int length = msg.Length;
                int index = msg.IndexOf(key, start, StringComparison.OrdinalIgnoreCase);
                bool flag = true;

                while (index > 0)
                {
                    string item;
                    // Fewer than 18 characters remain after the keyword, so the tail is masked
                    // whole. Clearing flag stops that tail from being appended a second time.
                    if ((index + 18) > length)
                    {
                        flag = false;
                        item = msg.Substring(start);
                        result = result + this.ReplacePassword(item, key);
                        start = index;
                        break;
                    }
                    else
                    {
                        item = msg.Substring(start, (index + 18) - start);
                        result = result + this.ReplacePassword(item, key);

                        start = msg.IndexOfAny(new char[] { ' ', '\t', '\r', '\n' }, index + 18);
                        if (start < 0)
                        {
                            start = length;
                        }
                        index = msg.IndexOf(key, start, StringComparison.OrdinalIgnoreCase);
                    }
                }

                string lastResult = "";
                if (flag)
                {
                    lastResult = msg.Substring(start);
                    result = result + lastResult;
                }
            }
            catch (Exception ex)
            {
                
            }

            return result;
        }

        private string ReplacePassword(string msg, string key)
        {
            int index = msg.IndexOf(key, StringComparison.OrdinalIgnoreCase);
            if (index < 0)
            {
                return msg;
            }

            // When called from Replace, each chunk ends at most 18 characters after the keyword.
            // So lastLength is never positive there, and the else branch masks everything from the
            // keyword to the chunk end.
            int lastLength = msg.Length - (index + 18);
            if (lastLength > 0)
            {
                string str1 = msg.Substring(index + 1, 18);
                msg = msg.Replace(str1, key + "=******");
            }
            else
            {
                string str11 = msg.Substring(index);
                msg = msg.Replace(str11, key + "=******");
            }

            return msg;
        }

        #endregion


    }
}
