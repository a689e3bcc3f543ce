using System;
using System.Diagnostics;

namespace Ralmeno.PelriTix
{
    /// <summary>
    /// The patcher's log: each line goes to the Windows event log named at construction, under
    /// the given source (the log name when none is given).
    /// </summary>
    public class AveEventLog
    {
        private string mLogName;
        private string mSource;

        public AveEventLog(string logName)
            : this(logName, logName)
        {
        }

        public AveEventLog(string logName, string source)
        {
            mLogName = logName;
            mSource = source;
        }

        public void WriteLog(string message)
        {
            WriteLog(message, EventLogEntryType.Information);
        }

        public void WriteLog(string message, EventLogEntryType type)
        {
            try
            {
                if (!EventLog.SourceExists(mSource))
                {
                    EventLog.CreateEventSource(mSource, mLogName);
                }
                EventLog.WriteEntry(mSource, message, type);
            }
            catch
            {
            }
        }
    }
}
