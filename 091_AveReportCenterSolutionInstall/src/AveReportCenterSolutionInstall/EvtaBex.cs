/*
 * A single process-wide logger. Instance returns the one object built by the private constructor,
 * which sets the log folder to a Logs directory under the application's base directory. Info and
 * Error pass their text to Write, which adds a time stamp and level and sends the line to each
 * output whose static switch is on. Only LogToConsole can be changed from outside. No code here
 * sets the level flags behind the Is...Enabled properties, so those properties return false.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.SharePoint;
using System.Security.Principal;
using System.Security.AccessControl;


namespace AveReportCenterSolutionInstall
{
    public class EvtaBex
    {
        #region Definition

        /// <summary>
        /// Write keeps only this many characters; a 40000-character message keeps its first 32766.
        /// </summary>
        private const int MAX_MSG_LENGTH = 32766;

        #endregion

        #region data

        private const string mSMSPS = "SMMOSS";

        private static int logLevel = 2000;

        private static bool mIsDebug = false;

        private static bool mIsInfo = false;

        private static bool mIsWarn = false;

        private static bool mIsError = false;

        private static EventLog mLog = null;

        private string prefix;

        private string version;

        private static string mEventType = "Event";

        private static string mSPAndOSVersion = null;

        private static string mLogFilePath = string.Empty;

        private static readonly int DELDAYS = 3;

        private static string mJobid = null;

        private static bool bSingleton = false;

        private static string mCIID = null;

        public string eventLogSource = "Report Center";

        #endregion


        #region Loglvl
        public bool IsDebugEnabled
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mIsDebug; }
        }

        public bool IsInfoEnabled
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mIsInfo; }
        }

        public bool IsWarnEnabled
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return mIsWarn; }
        }
        #endregion

        /// <summary>
        /// mLogFilePath is declared above this field, so its string.Empty initializer runs first
        /// and the constructor's Logs path then replaces it. If mLogFilePath were declared below
        /// this field, its initializer would run after the constructor and reset the path to empty.
        /// </summary>
        private static readonly EvtaBex sSingleInstance = new EvtaBex();

        private static string agentversion = string.Empty;

        private static string historyversion = string.Empty;

        #region Props
        /// <summary>
        /// By default the debug output and the log file are on and the console is off. Write never
        /// reads the event-viewer switch.
        /// </summary>
        private static bool m_LogToConsole = false;
        private static bool m_LogToEventViewer = false;
        private static bool m_LogToDebugPort = true;
        private static bool m_LogToLogFile = true;

        public static bool LogToConsole
        {
            get { return m_LogToConsole; }
            set { m_LogToConsole = value; }
        }

        public static EvtaBex Instance
        {
            get { return sSingleInstance; }
        }

        #endregion

        private EvtaBex()
        {
            mLogFilePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
        }

        /// <summary>
        /// param is ignored; msg is written at Info level.
        /// </summary>
        public void Info(string msg, object param)
        {
            Write(JallaZa.Info, msg);
        }

        /// <summary>
        /// Logs ex.ToString(), which includes the type, message and stack trace. A null ex throws
        /// here, before Write's try block is reached.
        /// </summary>
        public void Error(Exception ex, object param)
        {
            Write(JallaZa.Error, ex.ToString());
        }

        /// <summary>
        /// Cuts the message to MAX_MSG_LENGTH and writes it to each output that is switched on. A
        /// failure to log never stops the install.
        /// </summary>
        private void Write(JallaZa level, string msg)
        {
            // A null msg skips the length cut, and the concatenation below writes it as empty
            // text.
            if (msg != null && msg.Length > MAX_MSG_LENGTH)
            {
                msg = msg.Substring(0, MAX_MSG_LENGTH);
            }
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + level + "] " + msg;
            try
            {
                if (m_LogToConsole)
                {
                    Console.WriteLine(line);
                }
                if (m_LogToDebugPort)
                {
                    Debug.WriteLine(line);
                }
                if (m_LogToLogFile)
                {
                    // CreateDirectory does nothing if the folder already exists, so the append
                    // still works if the folder has been deleted since the last write.
                    System.IO.Directory.CreateDirectory(mLogFilePath);
                    System.IO.File.AppendAllText(System.IO.Path.Combine(mLogFilePath, "ReportCenterSolutionInstall.log"), line + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }
    }


    #region JallaZa

    /// <summary>
    /// Write prints the level's name, such as [Error], not its number.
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
        public Int32 level;
        public Int32 parcount;
        public string message;
    }
    #endregion
}
