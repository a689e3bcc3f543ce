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

        /// <summary>A logger whose entries carry the given name (a class's full name).</summary>
        public EvtaBex(string name)
        {
            prefix = name ?? string.Empty;
        }

        /// <summary>A logger of a product's log category, its entries carrying the given name.</summary>
        public EvtaBex(string product, string category, string name)
            : this(category, name)
        {
        }

        public EvtaBex()
            : this((Type)null)
        {
        }

        public EvtaBex(EnumApplication application, string name)
            : this(application.ToString(), name)
        {
        }

        public static EvtaBex GetInstance(Type type)
        {
            return new EvtaBex(type);
        }

        /// <summary>
        /// The logger of no particular class. The parts ask for it under several names: Instance,
        /// Logger, DefaultLogger, DocAveAgentLogger, GetInstance(), getInstance(), GetDefaultLogger(),
        /// getLogger(), Getlogger() are the same.
        /// </summary>
        public static EvtaBex Instance
        {
            get { return new EvtaBex(); }
        }

        public static EvtaBex DefaultLogger { get { return Instance; } }
        public static EvtaBex DocAveAgentLogger { get { return Instance; } }
        public static EvtaBex GetInstance() { return Instance; }
        public static EvtaBex getInstance() { return Instance; }
        public static EvtaBex GetDefaultLogger() { return Instance; }
        public static EvtaBex getLogger() { return Instance; }
        public static EvtaBex Getlogger() { return Instance; }

        /// <summary>A class's logger, or one named by a string (a class's full name or a context).</summary>
        public static EvtaBex GetLogger(Type type) { return GetInstance(type); }
        public static EvtaBex getLogger(Type type) { return GetInstance(type); }
        public static EvtaBex GetLogger(string name) { return new EvtaBex(name); }
        public static EvtaBex getLogger(string name) { return new EvtaBex(name); }
        public static EvtaBex Logger(string name) { return new EvtaBex(name); }

        public static EvtaBex GetLogger(string category, string name)
        {
            return new EvtaBex(category, name);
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

        /// <summary>Info with a format string and its values.</summary>
        public void Infox(string format, params object[] args) { Write(JallaZa.Info, Format(format, args), null); }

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
