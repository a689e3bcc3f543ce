/*
 * Holds the builder's state in static fields, so all code in the class shares one copy: a log,
 * configuration and settings, file, folder, time and size filters, a lock object with a timestamp
 * and flag, and a property mapping table.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Ralmeno.Common;
using CommonUtility;
using FileMigratorCommon;
using FileMigratorAnalyzeTree;

namespace DocAveFileMigratorExcelBuilder
{
    [AveVersion("$Revision: 108542 $")]
    class DocAveFileMigratorExcelBuilder : IJobStatusControl
    {
        static EvtaBex mLog;
        /// <summary>
        /// Created at type initialization, unlike the public filter tables, which stay null until
        /// something assigns them.
        /// </summary>
        static Hashtable failNetWorkDrive = new Hashtable();

        static FileMigratorConfig mConfig;
        static Setting mSetting = null;
        public static Hashtable mIncludeFilterTable;
        public static Hashtable mNotIncludeFilterTable;
        public static Hashtable mIncludeFolderFilterTable;
        public static Hashtable mNotIncludeFolderFilterTable;
        public static List<string[]> mCreatedTimeFilterList;
        public static List<string[]> mModifiedTimeFilterList;
        public static string[] mSizeFilter;

        static object mLockObj = new object();
        static DateTime mSendTime;
        static int mProcessFlag;

        static Hashtable mPropertyMappingTable;
    }
}
