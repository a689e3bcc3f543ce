/*
 * Declares the data shapes for creating SharePoint lists: string codes for load and permission
 * modes, a per-list record, a settings record, and the fields of a list creator. None of these
 * types has behavior of its own. The creator's fields hold shared state for threaded work:
 * counters, lock objects, report writers and a list of failures.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using RalmeNo.FileShare;
using System.IO;
using System.Xml.Serialization;

namespace CreateLists
{
    public class CSVProcessor
    {
        /// <summary>
        /// Codes are strings, and the load set and the permission set both reuse "0", "1" and "2",
        /// so a code alone does not say which setting it belongs to.
        /// </summary>
        public const string NO_LOAD = "0";
        public const string LOAD_CURRENT = "1";
        public const string LOAD_CURRENT_SUB = "2";
        public const string NO_LOAD_PERMISSION = "0";
        public const string LOAD_ROOT_PERMISSION = "1";
        public const string LOAD_ROOT_SUB_PERMISSION = "2";
    }
    public class ListCreateInfo
    {
        public string WebUrl;
        public string ListName;
        public string ListType;
        public string ListUrl;
        public bool IsOnQuickLaunch;
        public string ProfileName;
        public string UserName;
        public string FileSystemPath;
    }

    public class ListCreater
    {
        private int mCurrentThreadCount = 0;
        private Object mCountUpdate;
        private int mThreadCount = 0;
        /// <summary>
        /// The two lock objects are distinct instances, so code locking on one never blocks code
        /// locking on the other.
        /// </summary>
        private object mThreadLocker = new Object();
        private object mThreadCSV = new object();
        private int mThreadOrder = 0;
        /// <summary>
        /// The list starts empty rather than null, so items can be added without any prior setup.
        /// </summary>
        private List<ListCreateInfo> mAllList = new List<ListCreateInfo>();
        private ListSettingInfo mListSetting;
        private string mListsTemplatePath;
        private string mReportPath;
        private StreamWriter mWriter;
        private FSDLNetWorkShareReader reader;
        private BasicConnection mediaConn;
        private List<string> mFailedLists;
        private string mLoadFlagDirPath;
        private string mExcelReportPath;
        private StreamWriter mCSVWriter;
    }

    public class ListSettingInfo
    {
        public bool LoadAllImmediately = false;
        public bool LoadRootImmediately = false;
        public bool LoadPermissionForAll = false;
        public bool LoadPermissionForList = false;
        public bool LoadMetaInfo = false;
        public int LimitFileCount = 0;
        /// <summary>
        /// ThreadsCount has no initializer, so it is 0 unless set; IsAllowed2G likewise defaults to
        /// false.
        /// </summary>
        public int ThreadsCount;
        public bool IsAutoCorrect = false;
        public bool IsAllowed2G;
    }
}
