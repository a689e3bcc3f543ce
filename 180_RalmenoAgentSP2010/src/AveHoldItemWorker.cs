/*
 * Holds the state of a worker that places items on hold. It keeps the request, configuration, a
 * file sender, a message client with its session and message, a progress tracker, and the job
 * result. Two SQL connections are held, one of them for folders. It also keeps per-item permission
 * strings, a map from Guid to string for held web items, and the site, web and list being backed
 * up. The title and feature Guid used for holds are static, so every instance shares them.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Ralmeno.Common;
using ICSharpCode.SharpZipLib.Zip;
using System.Security.Cryptography;
using Ralmeno.FileTransfer;
using Ralmeno.Common.SQL;
using System.Data.SqlClient;

namespace Ralmeno.AgentSP2010
{
    class AveHoldItemWorker
    {
        #region Fields
        private EvtaBex mLog;

        private DocAveEDiscoveryConfig mConfig;

        private string mRequest;
        public IFileSender mFTC;

        private object monitor;

        private List<string> itemPerms;
        private byte[] mBuffer;

        private AveJobResult jobResult;

        private AveMQClient mClient;

        private AveProgressWorker mProgress;

        private string mSessionId;

        private AveMessage mMessage;

        private Dictionary<Guid, string> mWebHoldItem;

        private AveSqlConnection sqlConnection;

        private AveCPLSite mBackupSite;
        private AveCPLWeb mBackupWeb;
        private AveCPLList mBackupList;

        private SqlConnection conForFolder;

        #region const
        private static string HoldItemTitle = "Legal Hold Restriction";

        /// <summary>
        /// Parsed once, when the type is first initialized, and shared by all instances.
        /// </summary>
        private static Guid HoldFeatureGuid = new Guid("FF85E45D-11FA-46ca-8C56-29E064F475BC");
        #endregion

        #endregion

        #region Entity

        /// <summary>
        /// Parent folders collected for the current item.
        /// </summary>
        private List<AveCPLFolder> parentFolders;

        #endregion
    }
}
