/*
 * Describes backups for the HPDP browse path: the backup method and type enums, and
 * HPBackupObject, which records one backup's name, times, status, size, session, file list XML and
 * database. HPDPUtility keeps the install, bin and tool paths, a temp file, a cache of process
 * output lines with a builder, and the list of collected backups.
 */
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using Ralmeno.Common;
using System.ServiceProcess;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Data.OleDb;
using MetaData;

namespace Ralmeno.VCSPFarm
{
    public enum HPBackupMethod
    {
        Unknown = 0,
        VSS = 1,
        VDI = 2
    }

    public enum HPBackupType
    {
        /// <summary>
        /// Unknown is -1 so that Full can be 0; default(HPBackupType) is therefore Full, whereas
        /// HPBackupMethod defaults to Unknown.
        /// </summary>
        Unknown = -1,
        Full = 0,
        Diff = 1,
        Trans = 2,
        Copy = 3
    }

    public class HPBackupObject
    {
        public string name;
        public HPBackupMethod backupMethod;
        public string backupStartTime;
        public string backupFinishTime;
        public string objectStatus;
        public string backupSize;
        public HPBackupType backupType;
        public string sessionId;
        public string fileListXml;
        public string dbName;
        public string dbServer;
    }

    public class HPDPUtility
    {
        private List<string> mProcessResultCache = new List<string>();
        private StringBuilder outputBuilder = null;

        private static EvtaBex mLog = EvtaBex.Instance;

        string installPath = null;

        string binPath = null;

        string omnidbPath = null;

        string omnirPath = null;

        string tempFile = null;

        List<HPBackupObject> allBackups = new List<HPBackupObject>();
    }
}
