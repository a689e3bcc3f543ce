/*
 * Holds the state of a file-system browse process: the message-queue client, session and message,
 * a network root and a temporary mapped drive, a crypto helper, search pattern and folder lists,
 * exclusion lists, and file and folder lists with t-prefixed counterparts. FileNetShare groups the
 * domain, user, password and root of a network share.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Net.Security;
using System.Security.Principal;
using System.Management;

using Ralmeno.Common;
using System.Xml.Serialization;
using System.Data.SqlClient;

namespace Ralmeno.VCSPFarm
{
    partial class FileSystemBrowse : IBrowseProcess
    {
        private static EvtaBex mlog = EvtaBex.Instance;

        private AveMQClient mClient = null;
        private string mSessionId = string.Empty;
        private string mMessage = string.Empty;
        private string mNetWorkRoot = string.Empty;
        private string mTempMapDirve = string.Empty;

        private AveCrypto mCryer = new AveCrypto();
        private List<string> mSearchPattenList = new List<string>();
        private List<string> mSearchFolderList = new List<string>();

        /// <summary>
        /// The capacity of 32 only presizes these lists; they still grow past 32 entries.
        /// </summary>
        private List<string> mSearchExFileList = new List<string>(32);
        private List<string> mSearchExFolderList = new List<string>(32);

        private List<string> files = new List<string>();

        private List<string> folder = new List<string>();

        private List<string> tFiles = new List<string>();

        private List<string> tFolder = new List<string>();

        private string errMsg = string.Empty;

        string netAddressRoot;
    }

    public struct FileNetShare
    {
        public string mNetWorkDomain;
        public string mNetWorkPassword;
        public string mNetWorkUser;
        public string mNetWorkAddressRoot;
        /// <summary>
        /// Kept as a string rather than a bool, so it is read as text.
        /// </summary>
        public string mIsNetworkDrive;
    }
}
