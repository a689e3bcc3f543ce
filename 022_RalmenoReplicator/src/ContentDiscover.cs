/*
 * Declares discovery state as static fields only: a working directory, plan level, folder filter,
 * backup list and last backup time, a SQL connection and command, the current SharePoint
 * application, site, web and list, and tables of web names to include or exclude. Because every
 * field is static, one copy of this state is shared by all callers in the process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Ralmeno.Common;
using System.Data.SqlClient;
using Ralmeno.DataTransfer;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;
using System.Runtime.CompilerServices;

namespace Ralmeno.Replicator
{
    [AveVersion("$Revision: 116036 $")]
    public class ContentDiscover
    {
        private static EvtaBex mLog = EvtaBex.GetInstance(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        // Fields
        private static string mWorkingDir;
        private static int mPlanLevel;
        private static bool mIsFilter;
        private static ArrayList mFolderFilter;
        private static string mListType;
        private static ArrayList mBackupList;
        private static long mLastBackupTime;
        private static SqlConnection mConn;
        private static SqlCommand mCmd;

        private static SPWebApplication mSPApplication;
        private static SPSite mSPSite;
        private static SPWeb mSPWeb;
        private static SPList mSPList;
        private static Guid mCurListGuid;
        //ht：放入不能判斷ModifyTime的guid，key：guid，value:true or false
        private static Hashtable mHSForQueryModifyTime;
        private static Hashtable mIncludeWebName;
        private static Hashtable mExcludeWebName;
        private static List<string> HasAddWebUrl;
    }
}
