/*
 * Declares the state of a job processor. It holds a job id, a target location with a local-path
 * flag, and two sets of domain, user and password with a default-login flag. It also keeps a sync
 * database name, root directory, server name, pause/resume directories, start and end times, a
 * T-SQL flag and a queue of strings.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Security.Cryptography;

using Ralmeno.Common;

namespace Ralmeno.SPDR2007HA
{
    class PRDBProcessor
    {
        #region Private Fields

        private string mJobId;
        private const int mCommandOutTime = 2592000;
        private static EvtaBex mLog = null;
        private string mLocation;
        private bool mIsLocalPath;
        private bool mIsDefLogin;
        private string mDomain;
        private string mUser;
        private string mPassword;
        /// <summary>
        /// A second credential set, kept apart from mDomain, mUser and mPassword.
        /// </summary>
        private string mNetDomain;
        private string mNetUser;
        private string mNetPassword;
        /// <summary>
        /// Starts at 0 before any row is recorded.
        /// </summary>
        private long mLastJobDealedRowId = 0;
        private string mGetDBFilesInfoXml;
        private string mSyncDbName;
        private String mRootDir;
        private String mServerName;
        private string mSucceedId;
        private string mPauseResumeFlagDirectory;
        private string mPauseResumeInfoDirectory;

        DateTime mStartTime;
        DateTime mEndTime;
        private bool mUseTSQL;
        private Queue<string> mLsns;

        #endregion
    }
}
