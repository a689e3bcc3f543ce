/*
 * Declares the state of a VSS backup worker: a VSSUtility reference, root, plan, database and work
 * directory paths, error text, and the chosen backup level. It derives from MarshalByRefObject, so
 * it can be driven through a proxy from another application domain.
 */
using System;
using System.IO.Compression;
using System.Xml.Schema;
using System.Security.Cryptography;


using DocAVe.Plarform.SelectNodes.Archivers.BackupPlan;
using Ralmeno.DocAVe.Common;
using Ralmeno.DocAVe.ContainerProcess.Archiver.Sql;
using Ralmeno.DocAVe.ContainerProcess.Archiver;
using Ralmeno.DocAVe.Platform.Headnode;
using Ralmeno.DocAVe.ContainerProcess.VSS.Util;
using BackupDB;

using Ralmeno.DocAVe.Platform.DocAVeDB;
using Ralmeno.DocAVe.Data;
using Ralmeno.Common.OutputResponse;
using Ralmeno.Common;
using Ralmeno.DocAVe.Platform.IndexA;
using Ralmeno.DocAVe.ContainerProcess.StubUtility;

namespace Ralmeno.VCSPFarm
{
    [AveVersion("$Revision: 117310 $")]
    public class VssBackupWorker : MarshalByRefObject
    {
        #region Variables
        /// <summary>
        /// The values 2 and 5 match the Win32 error codes for a missing file and for denied access.
        /// </summary>
        private const int ERROR_FILE_NOT_FOUND = 2;
        private const int ERROR_ACCESS_DENIED = 5;

        private VSSUtility vssBackup;

        private string VssRootDir;

        private string PlanDir;

        private string Error;
        private string mErrorMess;

        private string DbDir;
        private string VssWorkDir;

        private BackupLevels backupLevel;
        #endregion
    }
}
