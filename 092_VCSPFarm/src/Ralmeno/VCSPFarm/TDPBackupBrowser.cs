/*
 * Declares the TDP backup types. TDPBackupObject holds one backup's state, method, type, size,
 * time, destination and SQL details as strings. TDPCommand keeps its own id, an output builder, a
 * result cache and the lists of parsed backups and their ids. The command type and option enums
 * name the actions the commands request.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// All fields are strings, so sizes and times are compared and sorted as text.
    /// </summary>
    public class TDPBackupObject
    {
        public string state;
        public string backupMethod;
        public string backupType;
        public string backupSize;
        public string backupTime;
        public string backupDestination;
        public string dbName;

        //SQL
        public string objectName;
        public string tempDBName;
        public string indexGuId;
        public string sqlServerName;
    }

    public partial class TDPBackupBrowser : IBrowseProcess, IDisposable
    {
        private static AveCrypto cryptopass = new AveCrypto();
        private AveMQClient mqClient;

        private string sessionId;
        private string message;
        private static EvtaBex mlog;
        private TDPCommand tdpCommand;
        private string errMsg;
    }

    /// <summary>
    /// The class is sealed, and only the logger is static, so each command keeps its own output,
    /// cache and backup lists.
    /// </summary>
    public sealed class TDPCommand
    {
        private Guid id;

        public List<string> mProcessResultCache;

        private static EvtaBex mLog;

        public StringBuilder outputBuilder;

        private int indexOfDotSpace;
        private string tempFile;
        private List<TDPBackupObject> allBackups;
        private List<string> allBackupObjectIds;
    }

    /// <summary>
    /// The restore value 101 is kept apart from the query values 0 and 1.
    /// </summary>
    public enum TDPCommandType
    {
        QueryTsm = 0,
        QueryFullBackup = 1,
        RestoreFullBackup = 101
    }

    public enum TdpBackupOption
    {
        /// <summary>
        /// Full is the only option, with the value 0.
        /// </summary>
        Full = 0
    }
}
