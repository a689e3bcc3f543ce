/*
 * Keeps the state of an archive backup run in static fields, so the process holds one shared copy:
 * config and report objects, a start time, a mutex, the file sender, site and web wrappers for the
 * current and the backup side, a SQL reader, a queue, a stack and per-level selection flags.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Common;
using AveSP2007Arch;
using Ralmeno.FileTransfer;
using Ralmeno.Common;
using System.Threading;
using BackupASP;
using System.Data.SqlClient;
using Microsoft.SharePoint;
using AveSP2007FarmWrapper;
using WebMariner.Interface;
using WebMariner.WMAgent;
using System.Collections;
using Removestub;
namespace Ralmeno.AgentSP2007
{
    class AveSP2007ArchiveBackupMain
    {
        #region Fields
        private static EvtaBex mLog = EvtaBex.GetInstance( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );
        private static ArchiveBackupConfig mConfig = null;
        private static ArchiveBackupReport mReport = null;
        /// <summary>
        /// Set by the static initializer when the class is first used, not when a run begins, so a
        /// later run in the same process sees the old time unless it is reassigned.
        /// </summary>
        private static DateTime BACKUP_START_TIME = DateTime.Now; 
        private static Mutex mMutex = null;//线程锁
        private static IFileSender theFTC;
        private static AveSPSite mAveSite, mBackupSite;
        private static AveSPWeb mAveWeb, mBackupWeb;
        private static AveSPSite mTempAveSite = null;
        private static AveSPWeb mTempAveWeb = null;
        /// <summary>
        /// ArchiveExpressListFolder has only static members, so this instance carries no data of
        /// its own; its lists are reached through the type.
        /// </summary>
        private static ArchiveExpressListFolder mListandFolderFilter = new ArchiveExpressListFolder();
        private static BackupStream mBackupStream = null;
        private static SqlDataReader sr = null;
        private static string text = null;//记录上一条记录，如果下一条是数据，那么取现有条目
        /// <summary>
        /// -1 lies below level 0, the lowest level ArchiveReader produces, so no real item matches
        /// it before the first one is read.
        /// </summary>
        private static int mLastLevel = -1;
        /// <summary>
        /// These are static readonly rather than const, so they cannot serve as switch case labels;
        /// the four level flags below all start at EXPRESS_LIST_FOLDER, which is 0.
        /// </summary>
        private static readonly int EXPRESS_LIST_FOLDER = 0;
        private static readonly int FULL_SELECT = 1;
        private static readonly int HALF_SELECT = 2;
        private static readonly int NEEDNOT_FILEHEADER = 3;
        private static int mSiteFlag = EXPRESS_LIST_FOLDER;
        private static int mWebFlag = EXPRESS_LIST_FOLDER;
        private static int mListFlag = EXPRESS_LIST_FOLDER;
        private static int mFolderFlag = EXPRESS_LIST_FOLDER;
        private static bool mSystemFolderFlag = false;
        private static bool mFirstFlag = true;

        //syetemFolder's handler
        private static ArchiveItemData mSystemFolderItem = new ArchiveItemData();

        //如果登录更低级对象(如web)需要备份的文件全在一个文件夹下时，还是会去备份其他文件夹
        private static bool mNeedBack = true;
        private static bool isSystemFolderNeedNotBackcup = false;
        //如果需要归档的Folder里有list，则查看此Folder下是否有List需要归档，只有List需要归档的情况下
        //才继续归档此List
        private static bool needNotBackupFolderUnderThisList = false;
        #region 用于备份程序兼容本次备份的site被锁的情况
        private static bool isLockedSite = false;
        #endregion
        private static ArrayList mBackupQueue = null;
        //存放FileHeader文件流
        private static System.Collections.Stack mFileHeaderStack = null;
        #endregion

        private static ArchiveItemData WebAppItem = null;
        private static bool mNoSuchLCID = false;

        #region Archive state
        private static bool mCanBeDeleted = true;
        //当归档的对象的level是低层级的。这时就要跳过其他Site
        private static bool mSkipThisList = false;

        ///用于判断整个备份是否被暂停了
        private static ArchivePauser mBackupPause = null;

        private static ArchiveFileHeaderReceiver fileHeaderReceiver = null;

        #endregion
        /// <summary>
        /// A delegate of the type that SPSecurity.RunWithElevatedPrivileges takes; it is null until
        /// assigned.
        /// </summary>
        private static SPSecurity.CodeToRunElevated f;
    }
}
