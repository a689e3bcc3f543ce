/*
 * Declares the file system browser's state. This includes network share credentials, the temporary
 * mapped drive and root, and the search include and exclude lists. Separate file and folder lists
 * hold the results of the walk. Unlike the other browsers, each instance owns its own crypto
 * object.
 */
using Ralmeno.Common;
using System;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Management;

using System.Management.Automation.Runspaces;
using System.Management.Automation;

namespace Ralmeno.VCSPFarm
{
    /// <summary>
    /// All members are strings, including mIsNetworkDrive, so callers compare it as text rather
    /// than as a boolean.
    /// </summary>
    public struct FileNetShare
    {
        public string mNetWorkDomain;
        public string mNetWorkPassword;
        public string mNetWorkUser;
        public string mNetWorkAddressRoot;
        public string mIsNetworkDrive;
    }

    internal partial class FileSystemBrowse : IBrowseProcess, IDisposable
    {
        private static EvtaBex mlog;
        private AveMQClient mClient;
        private string mSessionId;
        private string mMessage;
        private string mNetWorkRoot;
        private string mTempMapDirve;
        private AveCrypto mCryer;
        /// <summary>
        /// The pattern and folder lists select what to search, and the two Ex lists name files and
        /// folders to leave out.
        /// </summary>
        private List<string> mSearchPattenList;
        private List<string> mSearchFolderList;
        private List<string> mSearchExFileList;
        private List<string> mSearchExFolderList;
        private List<string> files;
        private List<string> folder;
        private List<string> tFiles;
        private List<string> tFolder;
        private string errMsg;
        private string netAddressRoot;
    }

}
