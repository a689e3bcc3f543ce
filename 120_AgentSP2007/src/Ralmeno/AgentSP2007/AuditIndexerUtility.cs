/*
 * Declares plain data holders for audit and index records kept in SQLite databases. It also
 * declares classes that carry log, file-path and connection state for those databases. The only
 * logic is property getters that expose private fields and one field initializer that copies the
 * shared audit minimum time.
 */
using System;
using System.Data.SQLite;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    public class AuditorDBRow
    {
        public string SiteUrl;
        public long LastAuditTime;
        public long SuccessCount;
        public long FailedCount;
        public long FilteredCount;
        public int Status;
        public int IsDeleted;

        private long OldAuditTime;
        private bool IsError;
        /// <summary>
        /// Returns the private OldAuditTime, not the public LastAuditTime.
        /// </summary>
        public long NewAuditTicks
        {
            get
            {
                return OldAuditTime;
            }
        }
    }


    [AveVersion("$Revision: 103707 $")]
    public class BackupIndexerUtility
    {

        private EvtaBex mLog;
        private String LastDatabaseFileLocation;
        private String DatabaseFileLocation;
        private SQLiteConnection mConn;
        private SQLiteConnection mOldConn;
        private Boolean CheckEntryFromLastDatabase = false;

        public Boolean IsOldDBExistAuditTable = false;
        /// <summary>
        /// Exposes CheckEntryFromLastDatabase as read-only. It starts false.
        /// </summary>
        public Boolean ShouldCheckFromLastDB { get { return CheckEntryFromLastDatabase; } }
    }
    public class AuditIndexRow
    {
        public Guid ItemId;
        public long LastAuditTicks;
        public String ExtraInfo;

        private Boolean IsFirstTime = true;
        /// <summary>
        /// Returns LastAuditTicks unchanged.
        /// </summary>
        public long NewAuditTicks
        {
            get
            {
                return LastAuditTicks;
            }
        }
    }

    public static class Audit
    {
        /// <summary>
        /// Shared process-wide value that AuditorLoadBalanceDB copies each time an instance is
        /// created.
        /// </summary>
        public static DateTime AuditMinTime;
    }

    [AveVersion("$Revision: 122966 $")]
    public class AuditorLoadBalanceDB
    {
        /// <summary>
        /// DateTime is a value type, so this copy is taken at construction. Later changes to
        /// Audit.AuditMinTime do not reach an existing instance.
        /// </summary>
        private DateTime AuditMinTime=Audit.AuditMinTime;
        private EvtaBex mLog;
        private string LoadBalanceDBFile;
        private string LastDBFile; 
        private SQLiteConnection mConn;
        private SQLiteConnection mOldConn;
        /// <summary>
        /// Public open-state flags for the current and the last database. Both start false.
        /// </summary>
        public Boolean DBIsOpen = false;
        public Boolean OldDBIsOpen = false;
        private Boolean IsResume = false;

    }

    public class ConfrimIndexerUtility
    {
        private EvtaBex mLog;
        private string DatabaseFileLocation;
        private SQLiteConnection mConn;
    }

    [AveVersion("$Revision: 103707 $")]
    public class APException : System.Exception
    {
        protected Exception m_innerInnerException;
        protected Exception m_innerException;
        protected string m_ErrorMessage;
        /// <summary>
        /// These get-only auto-property overrides can be assigned only in this class's
        /// constructors; otherwise they return null.
        /// </summary>
        public override string Message
        {
            get;
        }
        public override string StackTrace
        {
            get;
        }
    }

    public class DatabaseConstance
    {
        public static string AuditDBFile;
        public static string IndexDatabaseFile;
    }
}
