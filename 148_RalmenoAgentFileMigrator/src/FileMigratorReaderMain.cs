/*
 * Keeps the run-wide state of the file migrator reader in static fields only, so every part of the
 * process that touches this class sees one shared copy. That state covers logging, the sender, the
 * report, crypto, filters, lock and setting objects, and a static instance of the class itself in
 * fm. The active reader is held through the IFileDataReader interface, so any implementing reader
 * can be assigned to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Timers;
using System.Web.UI;
using System.Xml;

using Ralmeno.Common;
using CommonUtility;
using DocAveFileMigratorCommon;
using FileMigratorReaderResource;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Security;
using DataTable = System.Data.DataTable;
using File = System.IO.File;
using Permission = Microsoft.SharePoint.SPBasePermissions;
using SPFile = Microsoft.SharePoint.SPFile;




namespace Ralmeno.AgentFileMigrator
{
    internal class FileMigratorReaderMain : IJobStatusControl
    {
        //new fields
        static Hashtable failNetWorkDrive = null;
        static EvtaBex mLog;
        static GroupFileSender mSender = null;
        static FMReport mReport;
        static AveCrypto mCrypto = null;
        static string mFinishTimePath = null;
        static bool mIncrementalMode = false;

        public static DateTime mLastFinishWorkTime;

        private static Hashtable mMatchTable;
        /// <summary>
        /// Only these four filter tables are created up front; the other hashtables start null
        /// until something assigns them.
        /// </summary>
        public static Hashtable mIncludeFilterTable = new Hashtable();
        public static Hashtable mNotIncludeFilterTable = new Hashtable();
        public static Hashtable mIncludeFolderFilterTable = new Hashtable();
        public static Hashtable mNotIncludeFolderFilterTable = new Hashtable();
        /// <summary>
        /// 5 * 1024 * 1024 = 5,242,880 bytes.
        /// </summary>
        static int mBuffSize = 5 * 1024 * 1024;
        static string mWrkFilePath = null;
        static string mTempwrkFilePath = null;
        private static Object mLockObj = new Object();
        /// <summary>
        /// Set once when the type initializes, not per instance or per call.
        /// </summary>
        static DateTime mSendTime = DateTime.Now;
        static string mOverCount = null;

        static bool mResumeMode = false;

        public static string[] mSizeFilter = null;
        public static List<string[]> mCreatedTimeFilterList = null;
        public static List<string[]> mModifiedTimeFilterList = null;

        /// <summary>
        /// A long rather than an int, so totals past 2,147,483,647 bytes still fit.
        /// </summary>
        public static long mMigratorTotalSize = 0;

        static Setting mSetting = null;

        public static int FILEAGENTTYPE = 0;

        public static int processFlag = Constants.NORMALRUNNING;
        public static Hashtable grantTable = null;
        public static FileMigratorReaderMain fm = null;

        public static IFileDataReader fileSystemDataReader;
        private static string siteUrl;
        private static RestoreLock restoreLock;
        private static bool mNeedLock;
        private static XmlDocument mDoc;
    }
}
