/*
 * Persisted usage logging and processing settings: buffer size, log directory, file count,
 * retention, processing window, recurrence and enable flags.
 */
using System;
using Ralmeno.Sms;

namespace Ralmeno.VCSPFarm
{
    public class UsageSettingsInfo : FarmPersistedObject
    {
        /// <summary>
        /// The count and size fields are unsigned, so they can't hold negative values.
        /// </summary>
        public UInt32 LogBufferSize;
        public string LogFilesDirectory;
        public bool LoggingEnabled;
        public UInt32 MonthsToKeepData;
        public UInt32 NumberLogFiles;
        /// <summary>
        /// The processing window times are stored as strings, not parsed time values.
        /// </summary>
        public string ProcessingEndTime;
        public string ProcessingStartTime;
        public string Recurrence;
        public bool UsageProcessingEnabled;
    }
}
