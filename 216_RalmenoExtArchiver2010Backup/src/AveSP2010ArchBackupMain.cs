/*
 * Keeps the state of one backup run in static fields only: config, report, mutex, file sender,
 * content builder, backup stream and header, SQL and SharePoint wrappers for the current site, web
 * and list, and the receivers and helpers for headers, filters, permissions and pools. Being
 * static, this state is shared by the whole process, so two runs in one process would overwrite
 * each other's values.
 */
using System.Collections;

using Ralmeno.Common;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint;
using System.Collections.Generic;
using Ralmeno.Wrapper.Common;
using Ralmeno.Arch.common;
using Ralmeno.FileTransfer;
using Microsoft.SharePoint.Administration;
using System.Security.Cryptography;
using Ralmeno.Common.SQL;
using System.Threading;
using Microsoft.SharePoint.Workflow;
using System.Data.SqlClient;
using System.Reflection;



namespace Ralmeno.ExtArchiver2010.Backup
{
    class AveSP2010ArchBackupMain
    {
        #region Static

        private static EvtaBex mLog = EvtaBex.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static ArchiveBackupConfig mConfig;
        private static AveArchBackupReport mReport;
        /// <summary>
        /// Starts null and holds nothing until a mutex is created for it.
        /// </summary>
        private static Mutex mMutex = null;
        private static IFileSender theTFC;
        private static AveCLBuilder contentProvider;
        private static IAveBackupStream mBackupStream;
        private static AveArchBackupHeader mBackupHeader;
        private static ArchiveFileHeaderReceiver fileHerderReceiver;

        private static AveSqlConnection mConn;
        private static AveSPSite mAveSite;
        private static AveSPWeb mAveWeb;
        private static AveSPList mAveList;

        private static ArrayList mBackupQueue;
        /// <summary>
        /// Untyped stack, so items come back as object and must be cast by the caller.
        /// </summary>
        private static Stack mFileHeaderStack;

        private static List<AveSPFolder> mParentFolders;
        /// <summary>
        /// Level of the previously handled node, kept between calls alongside the list of parent
        /// folders.
        /// </summary>
        private static int mLastLevel;
        private static bool mNoSuchLCID;
        private static bool mCanBeDeleted;

        private static ArchiveFileHeaderReceiver fileHeaderReceiver;
        private static ArchiveExpressListFolder mListandFolderFilter;
        private static AveArchBackupPermission mArchBackupPermission;
        private static AveGetOrCreateValidPool mCreatePool;
        /// <summary>
        /// Starts at 0 and, being static, keeps its value across calls.
        /// </summary>
        private static int folderLevelIndex = 0;
        #endregion

    }
}
