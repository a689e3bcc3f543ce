using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Ralmeno.Common
{
    /// <summary>
    /// The agent's logger: one instance per class, all writing to one log file per program in
    /// the Logs folder beside the program, and to the console when that is turned on.
    /// </summary>
    public class EvtaBex
    {
        public const string LOGGER_INFORMATION = "Information";
        private static readonly object sLock = new object();
        private static JallaZa sLevel = JallaZa.Debug;
        private static string sLogFile;
        private static long sLogSize = 10 * 1024 * 1024;
        private static string sJobid = string.Empty;
        private static string sCIID = string.Empty;
        private static bool sLogToConsole;
        private readonly string prefix;
        private readonly string file;
        private readonly JallaZa level = JallaZa.Verbose;

        private EvtaBex(Type type)
        {
            prefix = type == null ? string.Empty : type.Name;
        }

        /// <summary>A logger whose lines carry no class name.</summary>
        public EvtaBex()
            : this((Type)null)
        {
        }

        /// <summary>A logger whose lines carry the given name.</summary>
        public EvtaBex(string name)
        {
            prefix = name ?? string.Empty;
        }

        /// <summary>
        /// A logger of its own file: its lines of the given level and above go to fileName; the
        /// compression and keeping time are the job's settings, which the logger leaves to the job.
        /// </summary>
        public EvtaBex(string fileName, string name, JallaZa level, bool isCompress, int remainDays)
            : this(name)
        {
            file = fileName;
            this.level = level;
        }

        public EvtaBex(string category, string name)
        {
            prefix = category + "." + name;
        }

        public EvtaBex(string category, string name, string level, string source)
            : this(category, name)
        {
        }

        public static EvtaBex GetInstance(Type type)
        {
            return new EvtaBex(type);
        }

        /// <summary>A logger whose lines carry the given name (a class's full name).</summary>
        public static EvtaBex getLogger(string name)
        {
            return new EvtaBex(name);
        }

        /// <summary>Makes the given file the program's log and returns a logger named after it.</summary>
        public static EvtaBex Instance(string logFileName)
        {
            LoadLogFile(logFileName);
            return new EvtaBex(Path.GetFileNameWithoutExtension(logFileName));
        }

        /// <summary>Names the log file to write; a relative name is taken beside the program.</summary>
        public static void LoadLogFile(string fileName)
        {
            lock (sLock)
            {
                sLogFile = Path.IsPathRooted(fileName) ? fileName : Path.Combine(LogFolder, fileName);
            }
        }

        /// <summary>Goes back to the program's own log file.</summary>
        public static void LoadLogFile()
        {
            lock (sLock)
            {
                sLogFile = null;
            }
        }

        private static string LogFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs"); }
        }

        private static string LogFile
        {
            get
            {
                if (sLogFile == null)
                {
                    string name = Path.GetFileNameWithoutExtension(
                        Process.GetCurrentProcess().MainModule?.FileName ?? "Ralmeno");
                    if (string.Equals(name, "mono", StringComparison.OrdinalIgnoreCase) || name.StartsWith("mono-"))
                    {
                        name = AppDomain.CurrentDomain.FriendlyName;
                    }
                    sLogFile = Path.Combine(LogFolder, Path.GetFileNameWithoutExtension(name) + ".log");
                }
                return sLogFile;
            }
        }

        public static void SetLogLevel(JallaZa level) { sLevel = level; }
        public bool IsDebugEnabled { get { return sLevel >= JallaZa.Debug; } }
        public bool IsInfoEnabled { get { return sLevel >= JallaZa.Info; } }
        public bool IsWarnEnabled { get { return sLevel >= JallaZa.Warn; } }
        public bool IsErrorEnabled { get { return true; } }

        public void Debug(string msg, params object[] args) { Write(JallaZa.Debug, Format(msg, args), null); }
        public void Debug(string msg, Exception e) { Write(JallaZa.Debug, msg, e); }
        public void Info(string msg, params object[] args) { Write(JallaZa.Info, Format(msg, args), null); }
        public void Info(string msg, Exception e) { Write(JallaZa.Info, msg, e); }
        public void Warn(string msg, params object[] args) { Write(JallaZa.Warn, Format(msg, args), null); }
        public void Warn(string msg, Exception e) { Write(JallaZa.Warn, msg, e); }
        public void Error(string msg, params object[] args) { Write(JallaZa.Error, Format(msg, args), null); }
        public void Error(string msg, Exception e) { Write(JallaZa.Error, msg, e); }

        private static string Format(string msg, object[] args)
        {
            if (args == null || args.Length == 0)
            {
                return msg;
            }
            try
            {
                return string.Format(msg, args);
            }
            catch (FormatException)
            {
                return msg + "\t" + string.Join("\t", args);
            }
        }

        /// <summary>Writes "[id]" followed by each argument after a tab.</summary>
        public void Log(JallaZa severity, string formatStrId, params object[] args)
        {
            Log(severity, null, formatStrId, args);
        }

        public void Log(JallaZa severity, Exception e, string formatStrId, params object[] args)
        {
            StringBuilder message = new StringBuilder("[" + formatStrId + "]");
            foreach (object arg in args ?? new object[0])
            {
                message.Append('\t').Append(arg);
            }
            Write(severity, message.ToString(), e);
        }

        public void EnableConsoleLogging(bool enable) { sLogToConsole = enable; }
        public void SetCurrentJobid(string jobid) { sJobid = jobid ?? string.Empty; }
        public void SetCIID(string ciid) { sCIID = ciid ?? string.Empty; }
        public void SetCIID() { SetCIID(string.Empty); }
        public void Log(string message, EventLogEntryType type) { Write(type == EventLogEntryType.Error ? JallaZa.Error : type == EventLogEntryType.Warning ? JallaZa.Warn : JallaZa.Info, message, null); }
        public void SetLogSize(long size) { if (size > 0) sLogSize = size; }

        private void Write(JallaZa severity, string msg, Exception e)
        {
            if (severity > sLevel || severity > level)
            {
                return;
            }
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}{4}: {5}{6}",
                DateTime.Now, severity, prefix,
                sJobid.Length > 0 ? " job " + sJobid : string.Empty,
                sCIID.Length > 0 ? " ci " + sCIID : string.Empty,
                msg, e == null ? string.Empty : Environment.NewLine + e);
            lock (sLock)
            {
                if (sLogToConsole)
                {
                    Console.Error.WriteLine(line);
                }
                try
                {
                    string file = this.file ?? LogFile;
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    FileInfo info = new FileInfo(file);
                    if (info.Exists && info.Length > sLogSize)
                    {
                        File.Copy(file, file + ".bak", true);
                        File.Delete(file);
                    }
                    File.AppendAllText(file, line + Environment.NewLine);
                }
                catch (Exception)
                {
                    // Logging never stops the job that logs.
                }
            }
        }
    }
}
