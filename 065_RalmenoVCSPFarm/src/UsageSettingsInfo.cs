/*
 * Holds Web usage settings as public fields on a FarmPersistedObject: log buffer sizing, log
 * directory and file count, months of data kept, and the processing window and recurrence, kept as
 * strings.
 */
using Ralmeno.Common;
using Microsoft.Office.Server.Administration;
using Microsoft.SharePoint.Administration;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Encapsulates the Web usage provider in VCSP
    /// </summary>
    public class UsageSettingsInfo : FarmPersistedObject
    {
        public uint LogBufferMargin;
        public uint LogBufferSize;
        public string LogFilesDirectory;
        public bool LoggingEnabled;
        public uint MonthsToKeepData;
        public uint NumberLogFiles;
        public string ProcessingEndTime;
        public string ProcessingStartTime;
        public string Recurrence;
        public bool UsageProcessingEnabled;
    }
}
