/*
 * Declares the state of a VSS restore worker: a VSSUtility reference, work and database directory
 * paths, and the same two Win32 error-code constants as the backup worker. It derives from
 * MarshalByRefObject.
 */
using System;

using BackupDB;
using DocAVe.Plarform.SelectNodes.Archivers.BackupPlan;
using Ralmeno.DocAVe.Common;
using Ralmeno.DocAVe.ContainerProcess.Archiver.Sql;
using Ralmeno.DocAVe.ContainerProcess.Archiver;
using Ralmeno.DocAVe.Platform.Headnode;
using Ralmeno.DocAVe.ContainerProcess.VSS.Util;
using Ralmeno.DocAVe.Platform.DocAVeDB;
using Ralmeno.DocAVe.TransServices;

using Ralmeno.Common.Util;
using Ralmeno.DocAVe.Platform.Exception;
using Ralmeno.DocAVe.Platform.AutoCache.Shared;

namespace Ralmeno.VCSPFarm
{
    #region Class definition
    public class VssRestoreWorker : MarshalByRefObject
    {
        #region Variables

        private const int ERROR_FILE_NOT_FOUND = 2;
        private const int ERROR_ACCESS_DENIED = 5;

        /// <summary>
        /// Has no initializer, so it is null until assigned.
        /// </summary>
        private VSSUtility vssRestore;

        private string VssWorkDir;

        private string DbDir;
        #endregion
    }
    #endregion
}
