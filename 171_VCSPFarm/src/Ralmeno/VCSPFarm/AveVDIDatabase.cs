using VDIDriverLib;
using System;
using System.Collections.Generic;

using Ralmeno.VCSPFarm.VDISQLActionOperation;

using System.Data.SqlClient;
using Microsoft.Win32.SafeHandles;
using System.Runtime.InteropServices;

using Ralmeno.Common;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// Numbering starts at 1, so a field of this type left at its default holds 0, which names no
    /// member. None has to be assigned explicitly.
    /// </summary>
    public enum AveDBExceptionType
    {
        None = 1,

        SimpleDBException = 2,

        DBnotExistException = 3,

        SQL2000notSupportCopyOnlyException = 4,

        RestoreNotEnoughSpace = 5,

        NotOverwriteException = 6,

        UnExceptedException = 7
    }

    public partial class AveVDIDatabase : IDisposable,IBufferReceiver
    {
        #region Constant
        /// <summary>
        /// Both sizes are 64 KiB (65536 bytes). The temporary buffer, its length and its idle count
        /// all start from maxVDIBufferSize, so the whole buffer counts as free until data is
        /// written. Changing this constant resizes all of them together.
        /// </summary>
        public const int receiveBufferSize = 65536;
        public const int maxVDIBufferSize = 65536;
        #endregion

        #region Declaration
        /// <summary>
        /// This is static, so every AveVDIDatabase instance locks the same object, and sections
        /// guarded by it run one at a time across all databases, not per database.
        /// </summary>
        private static object LockObject = new object();
        private static Ralmeno.Common.EvtaBex mLog;
        private VDIDriverLib.SubFileDataSourceClass mVDIDataSource;
        private AveVDIInstance mParentInstance;

        private System.Data.SqlClient.SqlConnection mSqlConn;
        private long mDatabaseSize;
        private long mDatabaseBackupSize;
        private string mDatabaseName;        
        private string mVDIDeviceName;        
        private string mSQLTempCommand;
        private SQLCommandBuilder mSQLCmdBuilder;

        private string mDataMode;
        private int mSQLCmdFinishFlag;
        private SQLCommandType mCmdType;
        private long mDatabaseRestoreSize;
        private string mOrignalDBName;

        // Info of logical files in the database
        private List<AveDBLogicalFileInfo> mLogicalFiles = null;
       

        #endregion

        #region Temporary Buffer
        /// <summary>
        /// Length
        /// </summary>
        int mTempBufferLen = maxVDIBufferSize;

        /// <summary>
        /// Header index
        /// </summary>
        int mTempBufferFirstIndex = 0;

        /// <summary>
        /// Header index idle buffer size
        /// </summary>
        int mTempBufferFirstIdle = 0;

        /// <summary>
        /// Idle buffer size
        /// </summary>
        int mTempBufferIdle = maxVDIBufferSize;

        /// <summary>
        /// The buffer to store the data between the two size
        /// Range: 2K < size < maxVDIBufferSize
        /// </summary>
        byte[] mTempBuffer = new byte[maxVDIBufferSize];

        /// <summary>
        /// Temporary buffer
        /// </summary>
        byte[] mTemp_Temp = new byte[ClientConstValue.smallBufferSize + 1];
        #endregion

        private long singleRestoreSize;

        /// <summary>
        /// Database Size
        /// </summary>
        public long DatabaseSize
        {
            get
            {
                return this.mDatabaseSize;
            }
        }

        /// <summary>
        /// Database Backup Size
        /// </summary>
        public long BackupSize
        {
            get
            {
                return this.mDatabaseBackupSize;
            }
        }


        /// <summary>
        /// The list starts as null, so callers must handle null. The property returns the list
        /// itself, not a copy, so changes made through it alter this object's state.
        /// </summary>
        public List<AveDBLogicalFileInfo> LogicalFiles
        {
            get
            {
                return this.mLogicalFiles;
            }
        }

        /// <summary>
        /// Database Restore Size
        /// </summary>
        public long RestoreSize
        {
            get
            {
                return this.mDatabaseRestoreSize;
            }
        }

        /// <summary>
        /// Database name
        /// </summary>
        public string DatabaseName
        {
            get
            {
                return this.mDatabaseName;
            }
        }
        
    }

    // can't use the name "restore database" or "restore log" which could
    // confuse with the command used in SQL Server, the command in VDI is not
    // the complete version of the SQL Server restore command
    public enum SQLCommandType
    {
        /// <summary>
        /// None is 0, so a command type that is new or default-initialized means no command.
        /// </summary>
        None = 0,
        Backup_Full = 1,
        Backup_Diff = 2,
        Backup_Incre = 3,
        Restore_Log = 4,
        Restore_Database = 5,
        Recovery = 6
    }

    public class SQLCommandBuilder
    {
        private System.Collections.Generic.List<string> mWithOptionList;

        /// <summary>
        /// This public enum field holds None until it is assigned, because None is the zero value.
        /// </summary>
        public SQLCommandType CmdType;

        ///<summary>
        /// database name
        /// No mormal Setting, Please use default value, because restore will take place when database exist.
        ///</summary>
        private string mDatabaseName;

        ///<summary>
        /// sequential access device with tape
        /// random access device with disk or backup physical device
        ///</summary>
        public string DeviceType;

        ///<summary>
        /// Backup Physical path
        ///</summary>
        public string DeviceAddress;

        ///<summary>
        /// Whether to Backup the database that doesn't cover the regular sequence of backup
        ///</summary>
        public bool IsCopyOnly;


        public string Description;

        // Represent the mapping between the source logical file path
        // and target logical file path
        public class MoveMapping
        {
            // Original path
            public string MoveFrom;
            // New path
            public string MoveTo;
        }

        ///<summary>
        /// Collection of the <Mapping>Attribute
        ///</summary>
        private System.Collections.Generic.List<MoveMapping> mMoveMappings;

        /// <summary>
        /// Name of database
        /// </summary>
        public string DatabaseName
        {
            get { return mDatabaseName; }
            set { mDatabaseName = value; }
        }

        ///<summary>
        /// Mappings
        ///</summary>
        public List<MoveMapping> MoveMappings
        {
            get { return mMoveMappings; }
        }

        ///<summary>
        /// Whether to overwrite database that other backup file, just like the .Net directory copy.
        ///</summary>
        public bool IsReplace;
    }

    /// <summary>
    /// DB Restore destination information
    /// </summary>
    public class AveDBLogicalFileInfo
    {
        private static Ralmeno.Common.EvtaBex mLog = Ralmeno.Common.EvtaBex.GetLogger(typeof(AveDBLogicalFileInfo));
        public string FileName;

        public string FilePath;

        public long FileSize;
        /// <summary>
        /// On XP Home Edition and XP Professional systems, the GetDiskFreeSpaceEx call maps to the GetDiskFreeSpace function. Due to a limitation of these APIs, do not use the 
        /// lpNumberOfFreeClusters parameter of GetDiskFreeSpace to calculate the drive space available to the user. GetDiskFreeSpace ignores disk quotas and returns the total 
        /// free space on the drive. On Windows 98 Second Edition and Windows Me, GetDiskFreeSpaceEx ignores disk quotas and returns the total free space on the drive. Only 
        /// Windows Server 2003 and Windows XP/2000 with Service Pack 1 (SP1): If the thread impersonates a user and the allowed quota is smaller than the maximum free space for 
        /// the volume, the retrieved free space will be constrained by the quota. Otherwise, the GetDiskFreeSpaceEx function will retrieve the correct value. 
        /// </summary>
        /// <param name="directoryPath"></param>
        /// <param name="userSpace"></param>
        /// <param name="totalSpace"></param>
        /// <param name="freeSpace"></param>
        /// <returns></returns>
        [DllImport("Kernel32.dll")]
        public extern static int GetDiskFreeSpaceEx(string directoryPath, ref long userSpace, ref long totalSpace, ref long freeSpace);
    }

    #region Enum
    /// <summary>
    /// This numbering does not line up with SQLCommandType. Here incremental is 2 and differential
    /// is 3, but Backup_Diff is 2 and Backup_Incre is 3. Convert between the two by name, never by
    /// casting the number.
    /// </summary>
    public enum DBDataNodeType
    {
        None = 0,
        FullDataNode = 1,
        IncreDataNode = 2,
        DiffDataNode = 3,
        CopyOnlyDataNode = 4      
    }
    #endregion

    public class DBDataNodeHandler
    {
        private static Ralmeno.Common.EvtaBex mLog;
    }

    /// <summary>
    /// SQl Command string const
    /// </summary>
    public class SQLCommandConst
    {
        /// <summary>
        /// DEVICETYPE Value: Disk
        /// </summary>
        public static readonly string SQLCMD_DEVICETYPE_DISK = "DISK";

        /// <summary>
        /// DEVICETYPE Value: VirtualDevice
        /// </summary>
        public static readonly string SQLCMD_DEVICETYPE_VIRTUALDEVICE = "VIRTUALDEVICE";
    }

    public class SQLCommandProcess
    {
        private Ralmeno.Common.EvtaBex mLog;
        // SQL SERVER
        private string mserver;
        // DB Name
        private string mdbName;
        // Login name
        private string muserName;
        // Login pass
        private string mpassword;
        // Backup option
        private bool mbackup;
        // Backup level :"Full"/"Incre"/"Diff"
        private BackupLevels mlevel;
        // DeviceName::Instance(prefix)::Database::GUID
        private string mvirtualDeviceName;
        // the restore will be taken out place
        private bool moutOfPlace;
        // the target db file
        private string mdestination;
        // overwrite execstutiong db
        private bool mreplace;
        // log file name
        private string mlogicFileNames;
        // database rename
        private string mnewDBName;
        // end the operation
        public bool moprEnd;
        // overwrite the previous db
        private bool moverWrite;
        // if it is just copy
        private int mcopyonly;
        // backup desc
        private string mbackupDescription;
    }

    [AveVersion("$Revision: 117309 $")]
    public class VDIUtility
    {
        private static Ralmeno.Common.EvtaBex mLog;
    }

    [AveVersion("$Revision: 128327 $")]
    public partial class VDIWrapper : IBufferReceiver
    {
        #region Constant
        /// <summary>
        /// These match the constants in AveVDIDatabase. The temporary buffer and its length and
        /// idle counters below are sized from maxVDIBufferSize, so the whole 64 KiB buffer counts
        /// as free at start.
        /// </summary>
        public const int receiveBufferSize = 65536;
        public const int maxVDIBufferSize = 65536;
        #endregion

        #region Declaration
        private static Ralmeno.Common.EvtaBex mLog;
        private SubFileDataSourceClass mDataSource;
        private string mVirtualDeviceName;
        #endregion

        #region Temporary Buffer
        /// <summary>
        /// Length
        /// </summary>
        int mTempBufferLen = maxVDIBufferSize;

        /// <summary>
        /// Header index
        /// </summary>
        int mTempBufferFirstIndex = 0;

        /// <summary>
        /// Header index idle buffer size
        /// </summary>
        int mTempBufferFirstIdle = 0;

        /// <summary>
        /// Idle buffer size
        /// </summary>
        int mTempBufferIdle = maxVDIBufferSize;

        /// <summary>
        /// The buffer to store the data between the two size
        /// Range: 2K < size < maxVDIBufferSize
        /// </summary>
        byte[] mTempBuffer = new byte[maxVDIBufferSize];

        /// <summary>
        /// Temporary buffer
        /// </summary>
        byte[] mTemp_Temp = new byte[ClientConstValue.smallBufferSize + 1];
        #endregion

        private SQLCommandProcess sqlCommand;
        private long singleRestoreSize;
    }
}
