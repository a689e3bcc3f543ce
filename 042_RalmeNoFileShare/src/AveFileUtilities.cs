using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Ralmeno.FSDL.Common;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebPartPages;
using System.Xml;
using System.Security.Cryptography;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.Utilities;
using System.Threading;
using Microsoft.SharePoint.Administration;
using Microsoft.Win32;
using System.Net.Sockets;
using System.Reflection;
using com.mosso.cloudfiles.domain;
using System.Net;

namespace RalmeNo.FileShare
{
    /// <summary>
    /// Ralmeno file operation utilities
    /// </summary>
    public class AveFileUtilities
    { 
        
        
        #region constant defination
        public const string UPDATE_FODLER_XML_MUTEXNAME = "UPDATE_FODLER_XML";
        public const string UPDATE_FODLER_PERMISSION_MUTEXNAME = "UPDATE_FODLER_PERMISSION";
        public const string UPDATE_FODLER_NETSHARE_MUTEXNAME = "UPDATE_FODLER_NETSHARE";
        public const string KEY_WEB_PERMISSIONSETTINGS_FSDL = "AVEPERMISSIONSETTINGSFSDL";
        public const string KEY_WEB_PERMISSIONSETTINGS_VDL = "AVEPERMISSIONSETTINGSVDL";
        public const string KEY_FSDL_WEBLISTS = "AVEFSDLWEBLISTS";
        /// <summary>
        /// CheckFolder reads this root-folder property as an FSDLMediaType name and the CONFIGPATH
        /// property as the custom storage name; when present they take priority over the values
        /// stored in the decrypted settings.
        /// </summary>
        public const string KEY_FSDL_MEDIATYPE = "MEDIATYPE";
        public const string KEY_FSDL_CUSTOMCONFIG_PATH = "CONFIGPATH";
        public const string KEY_FSDL_CUSTOMCONFIG_NAME = "CONFIGNAME";
        /// <summary>
        /// Property key under which UpdateFolderProperties stores the XML from Serialize: on the
        /// folder itself when it has no list item, otherwise on the folder's item.
        /// </summary>
        public const string KEY_FSDL_ROOTFOLDER = "AVEROOTFOLDER";
        /// <summary>
        /// Property key written by UpdateFolderDiskNamePro, with the same folder-or-item rule as
        /// UpdateFolderProperties.
        /// </summary>
        public const string FOLDERDISKNAME = "FolderDiskName";
        /// <summary>
        /// Root-folder property holding the RSA-encrypted connector settings; KEY_FSDL_ROLE next to
        /// it holds permission settings saved exactly as given, without encryption.
        /// </summary>
        public const string KEY_FSDL_NETSHARE = "AVEFILESHARE";
        public const string KEY_FSDL_ROLE = "AVEWEBROLE";
        public const string KEY_MDL_WMSINFO = "AVEWMSINFO";
        public const string KEY_MDL_AUTO = "AVEAUTOPLAY";
        public const string KEY_MDL_PLAYERSIZE = "AVEPLAYERSIZE";
        /// <summary>
        /// List item field name into which UpdateFileDiskNamePro writes the on-disk name.
        /// </summary>
        public const string FILEDISKNAME = "38D7918E8D62_DiskName";
        /// <summary>
        /// Base64 CSP key blob imported by Encrypt; SPDecrypt imports its own blob, so the two must
        /// belong to the same key pair for SPDecrypt to read what Encrypt writes.
        /// </summary>
        private const string AVEKEY = "<RSA_PUBLIC_KEY_BLOB_BASE64>";
        /// <summary>
        /// Layout that CheckFolder creates inside a storage directory: a .fsdl folder holding
        /// fsdl_cfg, readme.txt and the history and temp subfolders; the two *_PATH constants name
        /// the same subfolders relative to the directory.
        /// </summary>
        public const string CONFIG_FILE_NAME = "fsdl_cfg";
        public const string CONFIG_FOLDER_NAME = ".fsdl";
        public const string CONFIG_HISTORY_FOLDER = "history";
        public const string CONFIG_TEMP_FOLDER = "temp";
        public const string CONFIG_TEMP_FOLDER_PATH = ".fsdl\\temp";
        public const string CONFIG_HISTORY_FOLDER_PATH = ".fsdl\\history";
        public const string CONFIG_README_FILE_NAME = "readme.txt";
        public const string AVEFILESHAREFLAG = "FileShareFlag";
        public const string AVEFSDLFEATRUEID = "{4B4D59EA-D376-4f4a-B7CF-130A5EB26F50}";
        public const string AVEVDLFEATRUEID = "{E7A14D5A-37E3-42e4-B5F2-1D774E3D37CB}";
        /// <summary>
        /// Permission masks for load, synchronize and move; REQUIRED_SYN_PERMISSION needs add, edit
        /// and delete all together.
        /// </summary>
        public const SPBasePermissions REQUIRED_LOAD_PERMISSION = SPBasePermissions.AddListItems;
        public const SPBasePermissions REQUIRED_SYN_PERMISSION = SPBasePermissions.AddListItems | SPBasePermissions.EditListItems | SPBasePermissions.DeleteListItems;
        public const SPBasePermissions REQUIRED_MOVE_PERMISSION = SPBasePermissions.EditListItems;
        /// <summary>
        /// List base type codes. Most two-way choices below test only one of these codes and send
        /// every other value to the opposite branch; GetDefaultContentType checks both and matches
        /// nothing for any other value.
        /// </summary>
        public const int LIST_BASETYPE_FSDL = 30000;
        public const int LIST_BASETYPE_VDL = 32888;
        public const int DEFAULT_VIDEO_HEIGHT = 480;
        public const int DEFAULT_VIDEO_WIDTH = 600;
        public const string LANGUAGE_FILE_PREFIX = "Common.Connector.Mapping.";
        /// <summary>
        /// Content type id prefixes matched with StartsWith against SPContentType.Id strings; the
        /// two-argument IsLinkToLargeDocument extends the link prefix by one more character chosen
        /// by list type.
        /// </summary>
        public const string LINK_TO_LARGE_DOCUMENT_ID_PREFIX = "0x010100095BCBF847944a23AD842FA2618DA76";
        public const string AVEDOCUMENT_CONTENTTYPE_ID = "0x01010003F8831469804144AE3F259EF433E9EB";
        public const string AVEVIDEO_CONTENTTYPE_ID = "0x010100806213320A313D4DA11D1B1D6CC700CF";
        /// <summary>
        /// Message headers for the local service: the cipher text is appended to MESSAGE_DECRYPT
        /// and the list type to MESSAGE_TESTCONNECTION, so a content-library check sends
        /// "FSDL:WebMessage:TestAlive:0:30000".
        /// </summary>
        public const string MESSAGE_DECRYPT = "FSDL:WebMessage:DecrytOrEncrypt:1:DECRYP:";
        public const string MESSAGE_TESTCONNECTION = "FSDL:WebMessage:TestAlive:0:";
        public const string MESSAGE_REFRESH_SERVERPROFILE = "FSDL:WebMessage:RefreshServerProfile:0:";
        /// <summary>
        /// Report texts are resolved from resources once, when the class is first initialized, and
        /// are not looked up again afterwards.
        /// </summary>
        public static String LOAD_SUCCEED = FSDLResourceManager.GetString("REPORT_Loaded_Successfully");
        public static String LOAD_FAILED = FSDLResourceManager.GetString("REPORT_Loaded_Failed");
        public static String SYNC_SUCCEED = FSDLResourceManager.GetString("REPORT_Synchronized_Successfully");
        public static String SYNC_FAILED = FSDLResourceManager.GetString("REPORT_Synchronized_Failed");
        public static String SYNC_ACTION = FSDLResourceManager.GetString("REPORT_Sync_Action");
        public static String SYNC_DELETE_SP = FSDLResourceManager.GetString("REPORT_Deleted_SP");
        public static String SYNC_DELETE_FS = FSDLResourceManager.GetString("REPORT_Deleted_FS");
        public static String SYNC_ADD_SP = FSDLResourceManager.GetString("REPORT_Added_SP");
        public static String SYNC_UPDATE = FSDLResourceManager.GetString("REPORT_Update");
        public static String FAILED_EXECEEDS = FSDLResourceManager.GetString("REPORT_Failed_exceeds");
        public static String FAILED_READONLY = FSDLResourceManager.GetString("REPORT_Failed_Readonly");
        public static String FAILED_HIDDEN = FSDLResourceManager.GetString("REPORT_Failed_Hidden");
        public static String FAILED_EMPTY = FSDLResourceManager.GetString("REPORT_Failed_Empty");
        public static String FAILED_UNKNOWN = FSDLResourceManager.GetString("REPORT_Failed_Unexpected");
        public static String FAILED_NAME_LONG = FSDLResourceManager.GetString("REPORT_Failed_NameLong");
        public const string RBS_NAME = "DocAve.SP2010.Storage.RBSProvider";
        public const string REPORT_FILE_NAME = "_ConnectorReport.txt";
        public const string REPORT_FOLDER_NAME = "AveReportFolder";
        /// <summary>
        /// These two labels carry their own spacing because writeReportContent joins its parts with
        /// no separator.
        /// </summary>
        public const string SYNC_SHAREPOINT = "SharePoint: ";
        public const string SYNC_FILESYSTEM = "   File System: ";
        /// <summary>
        /// Upper bound on mDecrytSettings; once the count reaches it, UpdateConnectorSettings
        /// evicts the oldest queued list before adding.
        /// </summary>
        private const int CONNECTOR_CACHE_CAPACITY = 1000;
        #endregion
        /// <summary>
        /// Gets the progress temp folder.
        /// </summary>
        /// <value>The progress temp folder.</value>
        public static string ProgressTempFolder
        {
            // Rebuilt on every read. It picks the SP2010 subpath when GetSPVersion returns exactly
            // "2010" and the SP2007 subpath for any other value, appends it to the registry root
            // folder and creates the directory if absent. With root "D:\Root" on 2010 the result
            // is "D:\Root\data\SP2010\Connector\ThumbnailTemp\Progress".
            get
            {
                string vsInfo = ConnectorPathResourceManager.GetSPVersion();
                string subPath = "\\data\\SP2007\\Connector\\ThumbnailTemp\\Progress";
                if (vsInfo == "2010")
                {
                    subPath = "\\data\\SP2010\\Connector\\ThumbnailTemp\\Progress";
                }
                try
                {
                    // GetRalmeNoRootFolder returns an empty string rather than throwing when the
                    // registry value is missing, so emptiness is the failure signal here.
                    string rootFolder = GetRalmeNoRootFolder();
                    if (!string.IsNullOrEmpty(rootFolder))
                    {
                        rootFolder += subPath;
                        if (!Directory.Exists(rootFolder))
                        {
                            Directory.CreateDirectory(rootFolder);
                        }
                        mProgressTempFolder = rootFolder;
                        return mProgressTempFolder;
                    }
                    else
                    {
                        // Raised inside the try so the catch below logs it like any I/O failure
                        // before it is rethrown to the caller.
                        throw new Exception("Can't find the ralmeno root folder.");
                    }
                }
                catch (Exception ex)
                {
                    mLog.Log(JallaZa.Error, "AveFileSystem00351", "Get progress temp folder failed. Reason:" + ex.ToString());
                    throw ex;
                }
            }

        }

        /// <summary>
        /// Queue of list ids in first-insertion order, paired with mDecrytSettings to choose which
        /// cached entry to drop when the cache is full. Both are changed only inside lock
        /// (mDecrytSettings).
        /// </summary>
        private static Queue<Guid> mDecrytSettingKeys = new Queue<Guid>();
        /// <summary>
        /// Time of the last service check, guarded by mLockCheckTime; starting at DateTime.MinValue
        /// makes the first TestSeverAlive call always contact the service.
        /// </summary>
        private static DateTime mLastCheckTime = DateTime.MinValue;
        private static object mLockCheckTime = new object();
        /// <summary>
        /// Serializes every CheckFolder call across all directories, not per directory.
        /// </summary>
        private static object mLock = new object();
        /// <summary>
        /// Decrypted settings text keyed by list id; GetConnectorSettings treats an empty cached
        /// value as a miss.
        /// </summary>
        private static Dictionary<Guid, string> mDecrytSettings = new Dictionary<Guid, string>();
        /// <summary>
        /// Filled lazily by IsLocalPath and reused for the lifetime of the process.
        /// </summary>
        private static IPHostEntry mHostEntry = null;
        private static string mHostName = null;
        private static string mProgressTempFolder = "";
        /// <summary>
        /// Shared status objects that TestSeverAlive updates in place and LicenseAndServerInfo
        /// hands out directly, so a caller holding one sees later updates.
        /// </summary>
        private static ServerAndLicenseStatus ContentLibraryLicense = new ServerAndLicenseStatus();
        private static ServerAndLicenseStatus MediaLibraryLicense = new ServerAndLicenseStatus();
        private static AveConLogger mLog = AveConLogger.GetInstance(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Determines whether [is office file] [the specified file name].
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>
        /// 	<c>true</c> if [is office file] [the specified file name]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsOfficeFile(string fileName)
        {
            // Takes the text after the last dot and accepts it only if Enum.Parse maps it to an
            // OfficeFileType member; the match is case-sensitive, so "a.docx" and "a.DOCX" can
            // give different answers. A name with no dot returns false, and a null name throws
            // from Contains.
            if (!fileName.Contains("."))
            {
                return false;
            }
            string extension = fileName.Substring(fileName.LastIndexOf(".") + 1);
            try
            {
                // The parsed value is discarded; only whether Enum.Parse throws matters.
                OfficeFileType fileType = (OfficeFileType)Enum.Parse(typeof(OfficeFileType), extension);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get link file content
        /// </summary>
        /// <returns></returns>
        public static StringBuilder GetLinkFileContent()
        {
            // Builds the markup of an ASPX link page: SharePoint directives, a progid meta tag of
            // SharePoint.Link and a server-side UrlRedirector control inside a form. Each call
            // returns a new StringBuilder, so a caller can append to it without affecting other
            // callers.
            StringBuilder linkContent = new StringBuilder();
            linkContent.Append("<%@ Assembly Name='Microsoft.SharePoint, Version=12.0.0.0, Culture=neutral, PublicKeyToken=71e9bce111e9429c' %>");
            linkContent.Append("<%@ Register TagPrefix='SharePoint' Namespace='Microsoft.SharePoint.WebControls' Assembly='Microsoft.SharePoint' %>");
            linkContent.Append("<%@ Import Namespace='System.IO' %>");
            linkContent.Append("<%@ Import Namespace='Microsoft.SharePoint' %>");
            linkContent.Append("<%@ Import Namespace='Microsoft.SharePoint.Utilities' %>");
            linkContent.Append("<%@ Import Namespace='Microsoft.SharePoint.WebControls' %>");
            linkContent.Append("<html xmlns:mso=\"urn:schemas-microsoft-com:office:office\" xmlns:msdt=\"uuid:C2F41010-65B3-11d1-A29F-00AA00C14882\">");
            linkContent.Append("<Head> <META Name='progid' Content='SharePoint.Link'>");
            linkContent.Append("</head><body><form id='Form1' runat='server'>");
            linkContent.Append("<SharePoint:UrlRedirector id='Redirector1' runat='server' /></form></body></html>");
            return linkContent;
        }

        /// <summary>
        /// Returns the first content type whose id starts with the document prefix for a
        /// content-library list or the video prefix for a media-library list; for any other base
        /// type nothing is searched. A null collection returns null at once without logging. No
        /// match is logged as a warning, and exceptions are logged and swallowed, so callers must
        /// handle null.
        /// </summary>
        public static SPContentType GetDefaultContentType(SPContentTypeCollection contentTypes, int listBaseType)
        {
            SPContentType returnContentType = null;
            try
            {
                if (contentTypes == null)
                {
                    return null;
                }
                if (listBaseType == LIST_BASETYPE_FSDL)
                {
                    foreach (SPContentType contenttype in contentTypes)
                    {
                        if (contenttype.Id.ToString().StartsWith(AveFileUtilities.AVEDOCUMENT_CONTENTTYPE_ID))
                        {
                            returnContentType = contenttype;
                            break;
                        }
                    }
                }
                else if (listBaseType == LIST_BASETYPE_VDL)
                {
                    foreach (SPContentType contenttype in contentTypes)
                    {
                        if (contenttype.Id.ToString().StartsWith(AveFileUtilities.AVEVIDEO_CONTENTTYPE_ID))
                        {
                            returnContentType = contenttype;
                            break;
                        }
                    }
                }
                if (returnContentType == null)
                {
                    // This warning also fires when listBaseType is neither library type, because
                    // no search ran.
                    mLog.Log(JallaZa.Warn, "AveFileSystem00504", "Cant' find the default content type, list template is: " + listBaseType);
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Warn, "AveFileSystem00511", ex.ToString());
            }
            return returnContentType;
        }

        /// <summary>
        /// Case-insensitive prefix test on the content type id string; a null content type returns
        /// false.
        /// </summary>
        public static bool IsLinkToLargeDocument(SPContentType contentType)
        {
            bool returnValue = false;
            if (contentType != null)
            {
                if (contentType.Id.ToString().StartsWith(AveFileUtilities.LINK_TO_LARGE_DOCUMENT_ID_PREFIX, StringComparison.OrdinalIgnoreCase))
                {
                    returnValue = true;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Adds one character to the shared link prefix, "4" for a media-library list and "3" for
        /// every other base type, then tests as the one-argument overload does. An id matching the
        /// bare prefix but followed by any other character is rejected here, though the
        /// one-argument overload accepts it.
        /// </summary>
        public static bool IsLinkToLargeDocument(SPContentType contentType, int listBaseType)
        {
            string prefix = AveFileUtilities.LINK_TO_LARGE_DOCUMENT_ID_PREFIX;
            if (listBaseType == AveFileUtilities.LIST_BASETYPE_VDL)
            {
                prefix += "4";
            }
            else
            {
                prefix += "3";
            }
            bool returnValue = false;
            if (contentType != null)
            {
                if (contentType.Id.ToString().StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    returnValue = true;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Updates the connector settings.
        /// </summary>
        /// <param name="listId">The list id.</param>
        /// <param name="settings">The settings.</param>
        public static void UpdateConnectorSettings(Guid listId, string settings)
        {
            // Stores decrypted settings text for a list. When the cache already holds
            // CONNECTOR_CACHE_CAPACITY entries, queued ids are dequeued until one still present in
            // the dictionary is removed, so one entry is dropped even when listId is already
            // cached and would only be overwritten. The id is queued only on first insertion, so
            // saving a list again does not move it to the back. Exceptions are swallowed, leaving
            // the cache as it was at the point of failure.
            try
            {
                lock (mDecrytSettings)
                {
                    if (mDecrytSettings.Count >= CONNECTOR_CACHE_CAPACITY)
                    {
                        bool removeSucceed = false;
                        while (!removeSucceed && mDecrytSettingKeys.Count > 0)
                        {
                            Guid key = mDecrytSettingKeys.Dequeue();
                            if (mDecrytSettings.ContainsKey(key))
                            {
                                mDecrytSettings.Remove(key);
                                removeSucceed = true;
                            }
                        }
                    }
                    mDecrytSettings[listId] = settings;
                    // Queue.Contains scans the whole queue, so this step costs up to
                    // CONNECTOR_CACHE_CAPACITY comparisons per call.
                    if (!mDecrytSettingKeys.Contains(listId))
                    {
                        mDecrytSettingKeys.Enqueue(listId);
                    }
                }
            }
            catch
            {
                // ignore
            }
        }

        /// <summary>
        /// Gets the connector settings.
        /// </summary>
        /// <param name="targetList">The target list.</param>
        /// <returns></returns>
        public static AveFileShareSettings GetConnectorSettings(SPList targetList)
        {
            // Checks the cache first and, only on a miss, reads the root-folder property, decrypts
            // it and caches the plain text. Returns null when the property is absent or when
            // anything throws, after logging. Decrypt returns "" when both of its paths fail, so
            // an unreadable value is cached as "", which the next call treats as a miss again.
            AveFileShareSettings fSSetting = null;
            try
            {
                Guid listId = targetList.ID;
                string decrytSetting = string.Empty;
                // The lock covers only the lookup; decryption runs outside it, so two threads can
                // decrypt the same list at once, and the later UpdateConnectorSettings call wins.
                lock (mDecrytSettings)
                {
                    mDecrytSettings.TryGetValue(listId, out decrytSetting);
                }

                if (string.IsNullOrEmpty(decrytSetting))//else could use the cache settings.
                {
                    if (targetList.RootFolder.Properties.ContainsKey(KEY_FSDL_NETSHARE))
                    {
                        decrytSetting = targetList.RootFolder.Properties[KEY_FSDL_NETSHARE].ToString();
                        decrytSetting = Decrypt(decrytSetting);
                        fSSetting = new AveFileShareSettings(decrytSetting);
                        UpdateConnectorSettings(listId, decrytSetting);
                    }
                }
                else
                {
                    fSSetting = new AveFileShareSettings(decrytSetting);
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "AveFileSystem00452", "Try to get connector config info failed." + "Error:" + ex.ToString());
            }
            return fSSetting;
        }

        /// <summary>
        /// Gets the connector settings no cache.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <returns></returns>
        public static AveFileShareSettings GetConnectorSettingsNoCache(SPList list)
        {
            // Same read path as GetConnectorSettings, but it always decrypts and never reads or
            // writes the cache. Nothing is caught here, so a null list or any other exception
            // reaches the caller instead of being logged.
            AveFileShareSettings fSSetting = null;
            if (list.RootFolder.Properties.ContainsKey(KEY_FSDL_NETSHARE))
            {
                string decrytSetting = list.RootFolder.Properties[KEY_FSDL_NETSHARE].ToString();
                decrytSetting = Decrypt(decrytSetting);
                fSSetting = new AveFileShareSettings(decrytSetting);
            }
            return fSSetting;
        }

        /// <summary>
        /// Setups the impersonator.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <param name="rootPath">The root path.</param>
        /// <param name="isLocal">if set to <c>true</c> [is local].</param>
        /// <param name="imperson">The imperson.</param>
        /// <returns></returns>
        public static bool SetupImpersonator(string userName, string password, string rootPath, bool isLocal, out ImpersonatorCon imperson)
        {
            string localName = userName;
            string domaineName = string.Empty;
            if (userName.Contains("\\"))
            {
                localName = userName.Substring(userName.IndexOf("\\") + 1);
                domaineName = userName.Substring(0, userName.IndexOf("\\"));
            }

            imperson = new ImpersonatorCon(localName, domaineName, password, isLocal);
            DirectoryInfo rootDir = new DirectoryInfo(rootPath);
            if (rootDir.Exists)
                return true;
            return false;
        }

        /// <summary>
        /// License and server info
        /// </summary>
        /// <param name="listType"></param>
        public static ServerAndLicenseStatus LicenseAndServerInfo(int listType)
        {
            // Runs the throttled service check for this list type, then returns the matching
            // shared status object; any type other than LIST_BASETYPE_FSDL gets the media-library
            // object.
            TestSeverAlive(listType);
            if (listType == LIST_BASETYPE_FSDL)
            {
                return ContentLibraryLicense;
            }
            else
            {
                return MediaLibraryLicense;
            }
        }

        /// <summary>
        /// Determines whether [is local path] [the specified net share path].
        /// </summary>
        /// <param name="netSharePath">The net share path.</param>
        /// <returns>
        ///     <c>true</c> if [is local path] [the specified net share path]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsLocalPath(string netSharePath)
        {
            // Decides whether a UNC path points at this machine by its first segment: splitting
            // "\\host\share" on backslashes with empty entries removed leaves "host". That segment
            // must match the cached DNS host name, Environment.MachineName or "localhost"
            // (ignoring case), or be an IP literal equal to IPAddress.Loopback or to any address
            // in this host's DNS entry. Null or empty input throws ArgumentNullException. Other
            // failures, such as a path of only backslashes that leaves no segment, are logged and
            // return false.
            if (string.IsNullOrEmpty(netSharePath))
            {
                throw new ArgumentNullException("netSharePath");
            }
            try
            {
                // Cached on first use without a lock, so concurrent first calls may each resolve
                // the name and store it.
                if (string.IsNullOrEmpty(mHostName))
                {
                    mHostName = Dns.GetHostName();
                }
                string[] PathStrings = netSharePath.Split(@"\".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                IPAddress checkIP = null;
                //  Get host name info
                if (PathStrings[0].Equals(mHostName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }

                //  Get host name info
                if (PathStrings[0].Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }

                //  Check localhost
                if (PathStrings[0].Equals("localhost", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }

                // Only an IP literal reaches the address comparison; a host name that matched none
                // of the checks above is not resolved and gives false.
                if (IPAddress.TryParse(PathStrings[0], out checkIP))
                {
                    if (checkIP.Equals(IPAddress.Loopback))
                    {   //127.0.0.1
                        return true;
                    }
                    else
                    {
                        if (mHostEntry == null)
                        {
                            // Resolved once from the cached host name and reused for every later
                            // IP comparison.
                            mHostEntry = Dns.GetHostEntry(mHostName);
                        }

                        foreach (IPAddress ip in mHostEntry.AddressList)
                        {
                            if (ip.Equals(checkIP))
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Error, "AveFileSystem00546", "Error happened when check the netshare path type." + ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Actives the feature.
        /// </summary>
        /// <param name="listType">Type of the list.</param>
        /// <param name="web">The web.</param>
        public static void ActiveFeature(int listType, SPWeb web)
        {
            // Activates the connector's web feature for the list type when it is not already
            // active, passing true for force, then restores the web's previous AllowUnsafeUpdates
            // value. Any failure is logged as a warning and not rethrown.
            try
            {
                Guid featureGuid;
                if (listType == LIST_BASETYPE_FSDL)
                {
                    featureGuid = new Guid("E503C941-A831-492f-9A27-1DFA7E96D818");
                }
                else
                {
                    featureGuid = new Guid("FE3C75C1-6FBA-46e7-9332-B0283D582B2A");
                }
                SPFeature feature = web.Features[featureGuid];
                if (feature == null)
                {
                    // AllowUnsafeUpdates is raised only around Add and Update so SharePoint's
                    // update security validation doesn't block them, then set back to the saved
                    // value.
                    bool allowUnsafe = web.AllowUnsafeUpdates;
                    web.AllowUnsafeUpdates = true;
                    web.Features.Add(featureGuid, true);
                    web.Update();
                    web.AllowUnsafeUpdates = allowUnsafe;
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Warn, "FSDLNew00332", ex.ToString());
            }
        }

        /// <summary>
        /// Tests the sever alive.
        /// </summary>
        /// <param name="listType">Type of the list.</param>
        private static void TestSeverAlive(int listType)
        {
            // Asks the local service for license and server state and writes the result into the
            // shared status object for listType. The lock and the 10000 ms gate limit it to one
            // run per ten seconds for both list types together, so a content-library check also
            // suppresses a media-library check in that window. An "Error..." reply marks an error
            // with the server alive, and an XML reply sets expiry and liveness from attributes. An
            // empty reply marks the server down and the license expired. Exceptions are mapped by
            // the catch blocks below.
            try
            {
                string errorMessage = "";
                XmlDocument resultSettings = new XmlDocument();
                resultSettings.XmlResolver = null;
                lock (mLockCheckTime)
                {
                    TimeSpan interval = DateTime.Now - mLastCheckTime;
                    if (interval.TotalMilliseconds > 10000d)
                    {
                        try
                        {
                            // The second argument is the timeout, so this passes 30000 and the
                            // send and the receive may each wait up to 30 seconds.
                            errorMessage = SendMessage(MESSAGE_TESTCONNECTION + listType.ToString(), LIST_BASETYPE_FSDL);
                            if (!string.IsNullOrEmpty(errorMessage))
                            {
                                if (errorMessage.StartsWith("Error", StringComparison.OrdinalIgnoreCase))
                                {
                                    mLog.Log(JallaZa.Warn, "AveFileSystem00571", "There are  some error(s) happened on archive server." + errorMessage);
                                    if (listType == LIST_BASETYPE_FSDL)
                                    {
                                        ContentLibraryLicense.IsErrorHappened = true;
                                        ContentLibraryLicense.IsTimeOut = false;
                                        ContentLibraryLicense.IsServerAlive = true;
                                        ContentLibraryLicense.IsLicenseExpired = false;
                                    }
                                    else
                                    {
                                        MediaLibraryLicense.IsErrorHappened = true;
                                        MediaLibraryLicense.IsTimeOut = false;
                                        MediaLibraryLicense.IsServerAlive = true;
                                        MediaLibraryLicense.IsLicenseExpired = false;
                                    }
                                }
                                else
                                {
                                    // The reply must be a root element with an isAlive attribute
                                    // whose first child is an element carrying isExpire. A missing
                                    // attribute makes Convert.ToBoolean throw on "", and a first
                                    // child that isn't an element leaves licenseNode null; both
                                    // cases end in the general catch.
                                    resultSettings.LoadXml(errorMessage);
                                    XmlElement licenseNode = resultSettings.DocumentElement.FirstChild as XmlElement;
                                    if (listType == LIST_BASETYPE_FSDL)
                                    {
                                        ContentLibraryLicense.IsLicenseExpired = Convert.ToBoolean(licenseNode.GetAttribute("isExpire"));
                                        ContentLibraryLicense.IsServerAlive = Convert.ToBoolean(resultSettings.DocumentElement.GetAttribute("isAlive"));
                                        ContentLibraryLicense.IsTimeOut = false;
                                        ContentLibraryLicense.IsErrorHappened = false;

                                    }
                                    else
                                    {
                                        MediaLibraryLicense.IsLicenseExpired = Convert.ToBoolean(licenseNode.GetAttribute("isExpire"));
                                        MediaLibraryLicense.IsServerAlive = Convert.ToBoolean(resultSettings.DocumentElement.GetAttribute("isAlive"));
                                        MediaLibraryLicense.IsErrorHappened = false;
                                        MediaLibraryLicense.IsTimeOut = false;
                                    }
                                }
                            }
                            else
                            {
                                // An empty reply also arrives when GetConnection fails, because
                                // SendMessageInternal then returns "" instead of throwing.
                                mLog.Log(JallaZa.Warn, "AveFileSystem00595", "The archive service is busy or down.");
                                if (listType == LIST_BASETYPE_FSDL)
                                {
                                    ContentLibraryLicense.IsServerAlive = false;
                                    ContentLibraryLicense.IsTimeOut = false;
                                    ContentLibraryLicense.IsErrorHappened = false;
                                    ContentLibraryLicense.IsLicenseExpired = true;
                                }
                                else
                                {
                                    MediaLibraryLicense.IsServerAlive = false;
                                    MediaLibraryLicense.IsTimeOut = false;
                                    MediaLibraryLicense.IsErrorHappened = false;
                                    MediaLibraryLicense.IsLicenseExpired = true;
                                }
                            }
                        }
                        finally
                        {
                            // Set in finally, so even a check that throws starts a new ten-second
                            // window, and a failing service is not contacted on every call.
                            mLastCheckTime = DateTime.Now;
                        }
                    }
                }
            }
            catch (SocketException ex)
            {
                // Socket error 10060 is the only code treated as a timeout, marking the server
                // alive and timed out and the license expired. Any other socket error marks the
                // server down and the license expired.
                if (ex.ErrorCode == 10060)
                {
                    if (listType == LIST_BASETYPE_FSDL)
                    {
                        ContentLibraryLicense.IsTimeOut = true;
                        ContentLibraryLicense.IsErrorHappened = false;
                        ContentLibraryLicense.IsLicenseExpired = true;
                        ContentLibraryLicense.IsServerAlive = true;
                    }
                    else
                    {
                        MediaLibraryLicense.IsTimeOut = true;
                        MediaLibraryLicense.IsErrorHappened = false;
                        MediaLibraryLicense.IsLicenseExpired = true;
                        MediaLibraryLicense.IsServerAlive = true;
                    }
                }
                else
                {
                    if (listType == LIST_BASETYPE_FSDL)
                    {
                        ContentLibraryLicense.IsServerAlive = false;
                        ContentLibraryLicense.IsTimeOut = false;
                        ContentLibraryLicense.IsErrorHappened = false;
                        ContentLibraryLicense.IsLicenseExpired = true;
                    }
                    else
                    {
                        MediaLibraryLicense.IsServerAlive = false;
                        MediaLibraryLicense.IsErrorHappened = false;
                        MediaLibraryLicense.IsTimeOut = false;
                        MediaLibraryLicense.IsLicenseExpired = true;
                    }
                }
                mLog.Log(JallaZa.Warn, "AveFileSystem00636", "Socket Error happened when check license status and archive server status." + ex.ToString());
            }
            catch (Exception ex)
            {
                // Other failures, such as an unparsable reply, mark an error with the server alive
                // and the license expired; this differs from the "Error" reply branch, which
                // leaves the license unexpired.
                if (listType == LIST_BASETYPE_FSDL)
                {
                    ContentLibraryLicense.IsErrorHappened = true;
                    ContentLibraryLicense.IsTimeOut = false;
                    ContentLibraryLicense.IsServerAlive = true;
                    ContentLibraryLicense.IsLicenseExpired = true;
                }
                else
                {
                    MediaLibraryLicense.IsErrorHappened = true;
                    MediaLibraryLicense.IsTimeOut = false;
                    MediaLibraryLicense.IsServerAlive = true;
                    MediaLibraryLicense.IsLicenseExpired = true;
                }
                mLog.Log(JallaZa.Error, "AveFileSystem00640", "Error happened when check license status and archive server status." + ex.ToString());
            }
        }

        /// <summary>
        /// Get the arch audit port.
        /// </summary>
        /// <returns></returns>
        public static int GetArchivePort()
        {
            // Reads the integer ServPort value under the registry key and falls back to 10107 when
            // the key is absent. A missing or non-integer value makes the cast throw, which is
            // swallowed, so the default is kept. The key is closed in finally whichever way the
            // read ends.
            int port = 10107;
            RegistryKey reg = null;
            try
            {
                reg = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ralmeno\DocAve5\ArchAudit", false);
                if (reg != null)
                {
                    port = (int)reg.GetValue("ServPort");
                }
            }
            catch
            {
            }
            finally
            {
                if (reg != null)
                {
                    reg.Close();
                }
            }
            return port;
        }

        /// <summary>
        /// Gets the ralmeno root folder.
        /// </summary>
        /// <returns></returns>
        public static string GetRalmeNoRootFolder()
        {
            // Returns the registry "path" value with trailing backslashes removed, so "D:\Root\"
            // becomes "D:\Root". A missing key gives "". A missing or non-string value makes
            // TrimEnd throw on null, which is logged and also gives "", so callers get a string
            // and never null.
            RegistryKey regKeyRalmenoConsole = null;
            try
            {
                string rootFolder = string.Empty;
                regKeyRalmenoConsole = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ralmeno\DocAve5", false);
                if (regKeyRalmenoConsole != null)
                {
                    rootFolder = regKeyRalmenoConsole.GetValue("path") as string;
                    rootFolder = rootFolder.TrimEnd(new char[] { '\\' });
                }
                return rootFolder;
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Warn, "AveFileSystem00307", ex.ToString());
            }
            finally
            {
                if (regKeyRalmenoConsole != null)
                {
                    regKeyRalmenoConsole.Close();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Combines the path.
        /// </summary>
        /// <param name="path1">The path1.</param>
        /// <param name="path2">The path2.</param>
        /// <returns></returns>
        public static string CombinePath(string path1, string path2)
        {
            try
            {
                // Leading backslashes are stripped from path2 because Path.Combine returns path2
                // alone when it is rooted; CombinePath("C:\data", "\sub") gives "C:\data\sub"
                // rather than "\sub".
                string vsPath = Path.Combine(path1, path2.TrimStart(new char[] { '\\' }));
                return vsPath;
            }
            catch
            {
                // Reached when Path.Combine throws, for example on a null path1 or characters it
                // treats as invalid, or when a null path2 makes TrimStart fail. A null part then
                // returns the other part, and two nulls give "".
                if (path1 == null)
                {
                    if (path2 != null)
                    {
                        return path2;
                    }
                    return "";
                }
                else if (path2 == null)
                {
                    return path1;
                }
                else
                {
                    // The manual join trims trailing backslashes from path1 and leading ones from
                    // path2, so exactly one separator joins them: "C:\a\\" and "\\b" give
                    // "C:\a\b".
                    string vspath1 = path1.TrimEnd(new char[] { '\\' });
                    return (vspath1 + "\\" + path2.TrimStart(new char[] { '\\' }));
                }
            }
        }

        /// <summary>
        /// Combines the URL.
        /// </summary>
        /// <param name="path1">The path1.</param>
        /// <param name="path2">The path2.</param>
        /// <returns></returns>
        public static string CombineUrl(string path1, string path2)
        {
            // Joins URL parts with exactly one slash: "/site/" and "/lists/a" give
            // "/site/lists/a". A null part returns the other, and two nulls give "". An empty
            // path2 still adds a slash, so "/site" and "" give "/site/".
            if (path1 == null)
            {
                if (path2 != null)
                {
                    return path2;
                }
                return "";
            }
            else if (path2 == null)
            {
                return path1;
            }
            else
            {
                string vspath1 = path1.TrimEnd(new char[] { '/' });
                return (vspath1 + "/" + path2.TrimStart(new char[] { '/' }));
            }
        }

        /// <summary>
        /// Convert server permission to base permission
        /// </summary>
        /// <param name="serverpermission"></param>
        /// <returns></returns>
        public static SPBasePermissions ConvertServerPermissionToBasePermission(int serverpermission)
        {
            // Maps a server permission code to a SharePoint mask. Codes 1, 4 and 5 give FullMask.
            // Code 2 gives list and page rights including ApproveItems, CancelCheckout,
            // ManageLists and page customization. Code 3 gives the same set without ApproveItems,
            // CancelCheckout, ManageLists, AddAndCustomizePages, ApplyThemeAndBorder and
            // ApplyStyleSheets. Any other code leaves the mask at 0, meaning no permissions.
            SPBasePermissions permission = 0;
            switch (serverpermission)
            {
                case 1:
                    permission = SPBasePermissions.FullMask;
                    break;
                case 2:
                    permission = SPBasePermissions.ViewListItems | SPBasePermissions.AddListItems | SPBasePermissions.EditListItems
                        | SPBasePermissions.DeleteListItems | SPBasePermissions.ApproveItems | SPBasePermissions.OpenItems
                        | SPBasePermissions.ViewVersions | SPBasePermissions.DeleteVersions | SPBasePermissions.CancelCheckout
                        | SPBasePermissions.ManagePersonalViews | SPBasePermissions.ManageLists | SPBasePermissions.ViewFormPages
                        | SPBasePermissions.Open | SPBasePermissions.ViewPages | SPBasePermissions.AddAndCustomizePages
                        | SPBasePermissions.ApplyThemeAndBorder | SPBasePermissions.ApplyStyleSheets | SPBasePermissions.CreateSSCSite
                        | SPBasePermissions.BrowseDirectories | SPBasePermissions.BrowseUserInfo | SPBasePermissions.AddDelPrivateWebParts
                        | SPBasePermissions.UpdatePersonalWebParts;
                    break;
                case 3:
                    permission = SPBasePermissions.ViewListItems | SPBasePermissions.AddListItems | SPBasePermissions.EditListItems
                        | SPBasePermissions.DeleteListItems | SPBasePermissions.OpenItems | SPBasePermissions.ViewVersions
                        | SPBasePermissions.DeleteVersions | SPBasePermissions.ManagePersonalViews | SPBasePermissions.ViewFormPages
                        | SPBasePermissions.Open | SPBasePermissions.ViewPages | SPBasePermissions.CreateSSCSite
                        | SPBasePermissions.BrowseDirectories | SPBasePermissions.BrowseUserInfo | SPBasePermissions.AddDelPrivateWebParts
                        | SPBasePermissions.UpdatePersonalWebParts;
                    break;
                case 4:
                    permission = SPBasePermissions.FullMask;
                    break;
                case 5:
                    permission = SPBasePermissions.FullMask;
                    break;
            }
            return permission;
        }

        /// <summary>
        /// Gets the perssion settings from file.
        /// </summary>
        /// <param name="webappId">The webapp id.</param>
        /// <returns></returns>
        public static string GetPerssionSettingsFromFile(Guid webappId, int listtemplete)
        {
            // Reads the Setting.config stored for a web application (root folder, then the
            // configured FSDL or VDL path, then the web application id) and returns a reduced copy
            // wrapped in AVEPERMISSIONSETTINGS that keeps only FunctionSettings sections. Returns
            // "" when the root folder or file is missing, when the file is empty, or when anything
            // throws; failures are logged as warnings.
            try
            {
                string rootFolder = GetRalmeNoRootFolder();
                if (!string.IsNullOrEmpty(rootFolder))
                {
                    if (listtemplete == LIST_BASETYPE_FSDL)
                    {
                        // The resource path is concatenated as is; the root folder has no trailing
                        // backslash, so the resource path must start and end with one for the
                        // result to read "root\...\<id>\Setting.config".
                        rootFolder = rootFolder + ConnectorPathResourceManager.GetString("FSDLWebAppConfigPath") + webappId.ToString() + "\\Setting.config";
                    }
                    else
                    {
                        rootFolder = rootFolder + ConnectorPathResourceManager.GetString("VDLWebAppConfigPath") + webappId.ToString() + "\\Setting.config";
                    }

                    if (File.Exists(rootFolder))
                    {
                        string settings = string.Empty;
                        settings = File.ReadAllText(rootFolder);
                        if (!string.IsNullOrEmpty(settings))
                        {
                            XmlDocument xmlSettings = new XmlDocument();
                            xmlSettings.XmlResolver = null;
                            xmlSettings.LoadXml(settings);
                            StringBuilder sb = new StringBuilder();
                            sb.Append("<AVEPERMISSIONSETTINGS>");
                            // Each child of the root is cast to XmlElement, so a comment or other
                            // non-element child there throws and the whole call returns "".
                            // Section names are compared ignoring case.
                            foreach (XmlElement element in xmlSettings.DocumentElement.ChildNodes)
                            {
                                if (element.Name.Equals("FileShareSettings", StringComparison.OrdinalIgnoreCase))
                                {
                                    // GetElementsByTagName searches all descendants, so the first
                                    // FunctionSettings at any depth is taken; when there is none
                                    // the indexer returns null and the section is left out.
                                    XmlElement fileShareSettings = (XmlElement)(element.GetElementsByTagName("FunctionSettings")[0]);
                                    if (fileShareSettings != null)
                                    {
                                        sb.Append("<FileShareSettings>");
                                        sb.Append(fileShareSettings.OuterXml);
                                        sb.Append("</FileShareSettings>");
                                    }
                                }
                                else if (element.Name.Equals("CloudStorageSettings", StringComparison.OrdinalIgnoreCase))
                                {
                                    XmlElement cloudStorageSetting = (XmlElement)(element.GetElementsByTagName("FunctionSettings")[0]);
                                    if (cloudStorageSetting != null)
                                    {
                                        sb.Append("<CloudStorageSettings>");
                                        sb.Append(cloudStorageSetting.OuterXml);
                                        sb.Append("</CloudStorageSettings>");
                                    }
                                }
                                else if (element.Name.Equals("ThirdPartyStorageSettingsGroup", StringComparison.OrdinalIgnoreCase))
                                {
                                    // Unlike the two sections above, each
                                    // ThirdPartyStorageSettings is copied only if FunctionSettings
                                    // is a direct child, and its ID attribute must exist or the
                                    // call fails and returns "". The group wrapper is written
                                    // whenever at least one ThirdPartyStorageSettings exists, even
                                    // if none adds content.
                                    XmlNodeList thirdPartySettings = element.GetElementsByTagName("ThirdPartyStorageSettings");
                                    if (thirdPartySettings != null && thirdPartySettings.Count > 0)
                                    {
                                        sb.Append("<ThirdPartyStorageSettingsGroup>");
                                        foreach (XmlNode thirdPartyStorage in thirdPartySettings)
                                        {
                                            XmlNode thirdPartyFunSetting = thirdPartyStorage.SelectSingleNode("FunctionSettings");
                                            if (thirdPartyFunSetting != null)
                                            {
                                                sb.Append("<ThirdPartyStorageSettings ID=\"").Append(thirdPartyStorage.Attributes["ID"].Value).Append("\">").Append(thirdPartyFunSetting.OuterXml).Append("</ThirdPartyStorageSettings>");
                                            }
                                        }
                                        sb.Append("</ThirdPartyStorageSettingsGroup>");
                                    }
                                }
                            }
                            sb.Append("</AVEPERMISSIONSETTINGS>");
                            return sb.ToString();

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Warn, "AveFileSystem00440", ex.ToString());
            }

            return string.Empty;
        }

        /// <summary>
        /// Deserialize the specified rootfolder XML.
        /// </summary>
        /// <param name="rootfolderXml">The rootfolder XML.</param>
        /// <returns></returns>
        public static AveRootFolder Deserialize(string rootfolderXml)
        {
            // Rebuilds an AveRootFolder from XML made by Serialize; null or empty input gives a
            // default instance. The ID, IsDeleted and IndexID attributes must be present and well
            // formed, since new Guid, Convert.ToBoolean and Convert.ToInt32 throw on the "" that
            // GetAttribute returns for a missing attribute; other attributes just read as "".
            // Sections are recognized by exact, case-sensitive name, their entries only by
            // position. Any exception reaches the caller unchanged.
            try
            {
                AveRootFolder rootFolder = new AveRootFolder();
                if (string.IsNullOrEmpty(rootfolderXml))
                {
                    return rootFolder;
                }
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.LoadXml(rootfolderXml);
                rootFolder.DiskName = xmldoc.DocumentElement.GetAttribute("DiskName");
                rootFolder.ID = new Guid(xmldoc.DocumentElement.GetAttribute("ID"));
                rootFolder.IsDeleted = Convert.ToBoolean(xmldoc.DocumentElement.GetAttribute("IsDeleted"));
                rootFolder.MediaPath = xmldoc.DocumentElement.GetAttribute("NetsharePath");
                rootFolder.SPName = xmldoc.DocumentElement.GetAttribute("SPName");
                rootFolder.IndexID = Convert.ToInt32(xmldoc.DocumentElement.GetAttribute("IndexID"));
                foreach (XmlElement element in xmldoc.DocumentElement.ChildNodes)
                {
                    if (element.Name.Equals("DeletedSubFolders"))
                    {
                        foreach (XmlElement folderNode in element.ChildNodes)
                        {
                            AveDeletedSubFolder folder = GetFolderNode(folderNode);
                            // Deleted folders and deleted files are stored as SPName-to-DiskName
                            // pairs; real files keep only SPName with "" as value, matching what
                            // Serialize writes.
                            rootFolder.DeletedSubFolders.Add(folder.SPName, folder.DiskName);
                        }
                    }
                    else if (element.Name.Equals("DeletedFiles"))
                    {
                        foreach (XmlElement fileNode in element.ChildNodes)
                        {
                            AveDeletedFile deletedFile = GetDeletedFileNode(fileNode);
                            rootFolder.DeletedFiles.Add(deletedFile.SPName, deletedFile.DiskName);
                        }
                    }
                    else if (element.Name.Equals("RealFiles"))
                    {
                        foreach (XmlElement fileNode in element.ChildNodes)
                        {
                            AveRealFile file = GetRealFileNode(fileNode);
                            rootFolder.RealFiles.Add(file.SPName, "");
                        }
                    }
                }
                return rootFolder;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reads SPName and DiskName from an entry; a missing attribute yields "" rather than an
        /// error.
        /// </summary>
        private static AveDeletedSubFolder GetFolderNode(XmlElement xmlelement)
        {
            AveDeletedSubFolder folder = new AveDeletedSubFolder();
            folder.SPName = xmlelement.GetAttribute("SPName").ToString();
            folder.DiskName = xmlelement.GetAttribute("DiskName").ToString();
            return folder;
        }

        /// <summary>
        /// Same attribute pair as GetFolderNode, read for a deleted file entry.
        /// </summary>
        private static AveDeletedFile GetDeletedFileNode(XmlElement xmlelement)
        {
            AveDeletedFile folder = new AveDeletedFile();
            folder.SPName = xmlelement.GetAttribute("SPName").ToString();
            folder.DiskName = xmlelement.GetAttribute("DiskName").ToString();
            return folder;
        }

        /// <summary>
        /// Real file entries carry only SPName; nothing else is read from them.
        /// </summary>
        private static AveRealFile GetRealFileNode(XmlElement xmlelement)
        {
            AveRealFile file = new AveRealFile();
            file.SPName = xmlelement.GetAttribute("SPName").ToString();
            return file;
        }

        /// <summary>
        /// Checks the folder.
        /// </summary>
        /// <param name="site">The site.</param>
        /// <param name="web">The web.</param>
        /// <param name="list">The list.</param>
        /// <param name="dir">The dir.</param>
        /// <param name="listUrl">The list URL.</param>
        /// <returns></returns>
        public static bool CheckFolder(Guid site, Guid web, SPList list, BasicDirectoryInfo dir, ref string listUrl)
        {
            // Makes sure the storage directory holds this list's .fsdl config area, under the
            // global mLock. If readme.txt or fsdl_cfg is missing, it creates the folder with its
            // history and temp subfolders, a UTF-8 config recording site, web, list, listUrl and
            // user, and the readme. If both exist, it reads the config: when that names another
            // list, listUrl receives that list's URL and false is returned; otherwise missing
            // history or temp folders are recreated. A null dir returns false; other failures
            // propagate.
            bool returnValue = true;
            if (dir == null)
            {
                return false;
            }
            lock (mLock)
            {
                // Paths are joined onto the storage directory, so a dir of "X:\lib" gives
                // "X:\lib\.fsdl\fsdl_cfg" and "X:\lib\.fsdl\history".
                string configFolder = CombinePath(dir.FullName, CONFIG_FOLDER_NAME);
                string readmeFile = CombinePath(configFolder, CONFIG_README_FILE_NAME);
                string cfgFile = CombinePath(configFolder, CONFIG_FILE_NAME);
                string historyFolder = CombinePath(configFolder, CONFIG_HISTORY_FOLDER);
                string tempFolder = CombinePath(configFolder, CONFIG_TEMP_FOLDER);
                string userName = string.Empty;
                FSDLMediaType mediaType = FSDLMediaType.None;
                string customStorageName = string.Empty;
                // The media type comes from the root-folder property when present and defaults to
                // UNCPath otherwise, so the fallback to the decrypted settings below runs only
                // when the property is stored as "None". Enum.Parse throws on an unknown name,
                // which propagates after the lock is released.
                if (list.RootFolder.Properties.ContainsKey(KEY_FSDL_MEDIATYPE))
                {
                    mediaType = (FSDLMediaType)Enum.Parse(typeof(FSDLMediaType), list.RootFolder.Properties[KEY_FSDL_MEDIATYPE].ToString());
                }
                else
                {
                    mediaType = FSDLMediaType.UNCPath;
                }
                if (list.RootFolder.Properties.ContainsKey(KEY_FSDL_CUSTOMCONFIG_PATH))
                {
                    customStorageName = list.RootFolder.Properties[KEY_FSDL_CUSTOMCONFIG_PATH].ToString();
                }
                // With no stored settings these defaults stay in place and userName remains empty,
                // so the config written below records an empty user.
                AveFileShareSettings setting = new AveFileShareSettings();
                if (list.RootFolder.Properties.ContainsKey(KEY_FSDL_NETSHARE))
                {
                    string settings = list.RootFolder.Properties[KEY_FSDL_NETSHARE].ToString();
                    settings = Decrypt(settings);
                    setting = new AveFileShareSettings(settings);
                    userName = setting.UserName;
                    if (mediaType == FSDLMediaType.None)
                    {
                        mediaType = setting.MediaType;
                    }
                    if (string.IsNullOrEmpty(customStorageName))
                    {
                        customStorageName = setting.CustomStorageName;
                    }
                }
                BasicFileInfo readmeFileInfo = MediaInstanceCreator.GetFileInfoInstance(mediaType, readmeFile, dir.Conn, customStorageName);
                BasicFileInfo configFileInfo = MediaInstanceCreator.GetFileInfoInstance(mediaType, cfgFile, dir.Conn, customStorageName);
                BasicDirectoryInfo configFolderInfo = MediaInstanceCreator.GetDirInfoInstance(mediaType, configFolder, dir.Conn, customStorageName);
                BasicDirectoryInfo historyFolderInfo = MediaInstanceCreator.GetDirInfoInstance(mediaType, historyFolder, dir.Conn, customStorageName);
                BasicDirectoryInfo tempFolderInfo = MediaInstanceCreator.GetDirInfoInstance(mediaType, tempFolder, dir.Conn, customStorageName);

                // If either file is missing, the creation path runs and writes both files again,
                // not just the missing one.
                if (!readmeFileInfo.Exists || !configFileInfo.Exists)
                {
                    BasicDirectoryInfo subConfigFolder = dir.CreateSubDirectory(CONFIG_FOLDER_NAME);
                    // The Hidden attribute is set only for UNC and WMS UNC media, whose directory
                    // objects are cast to NormalDirectoryInfo; other media types leave .fsdl
                    // visible.
                    if (mediaType == FSDLMediaType.UNCPath || mediaType == FSDLMediaType.WMSUNCPath)
                    {
                        ((NormalDirectoryInfo)subConfigFolder).Attributes = FileAttributes.Hidden;
                    }
                    subConfigFolder.CreateSubDirectory(CONFIG_HISTORY_FOLDER);
                    subConfigFolder.CreateSubDirectory(CONFIG_TEMP_FOLDER);
                    subConfigFolder.Refresh();
                    FSDLConfigInfo newConfig = new FSDLConfigInfo();
                    newConfig.SiteId = site;
                    newConfig.WebId = web;
                    newConfig.ListId = list.ID;
                    newConfig.ListUrl = listUrl;
                    newConfig.UserName = userName;
                    // The config is stored as the UTF-8 bytes of GetContent(), and the else branch
                    // decodes it with the same encoding.
                    string content = newConfig.GetContent();
                    byte[] contentBytes = Encoding.UTF8.GetBytes(content);
                    configFileInfo.Create(contentBytes, true);

                    string readme = FSDLResourceManager.GetString("FSDL_Readme");
                    byte[] readmebytes = Encoding.UTF8.GetBytes(readme);
                    readmeFileInfo.Create(readmebytes, true);
                }
                else
                {
                    byte[] configBytes = configFileInfo.ReadAllBytes();
                    string configStr = Encoding.UTF8.GetString(configBytes);
                    FSDLConfigInfo fSDLConfigInfo = new FSDLConfigInfo();
                    fSDLConfigInfo.LoadXml(configStr);
                    // A config with a different ListId means the directory is already bound to
                    // another list; that list's URL goes back through listUrl and nothing on disk
                    // is changed.
                    if (!fSDLConfigInfo.ListId.Equals(list.ID))
                    {
                        listUrl = fSDLConfigInfo.ListUrl;
                        returnValue = false;
                    }
                    else
                    {
                        if (!historyFolderInfo.Exists)
                        {
                            configFolderInfo.CreateSubDirectory(CONFIG_HISTORY_FOLDER);
                        }
                        if (!tempFolderInfo.Exists)
                        {
                            configFolderInfo.CreateSubDirectory(CONFIG_TEMP_FOLDER);
                        }
                    }
                }
                // Monitor.Pulse wakes one thread, if any, waiting on mLock through Monitor.Wait.
                // It runs only on the normal path, since an exception skips it while the lock
                // statement still releases the lock.
                Monitor.Pulse(mLock);
            }
            return returnValue;
        }

        /// <summary>
        /// Walks the tree from dir and rewrites each fsdl_cfg whose UserName differs from
        /// currentUserName (ignoring case), descending into every non-system child except .fsdl. An
        /// exception is swallowed at the level where it occurs: it ends that directory's remaining
        /// work, but a parent's loop continues with its next child.
        /// </summary>
        public static void CheckConfigFileUserName(string currentUserName, BasicDirectoryInfo dir, AveFileShareSettings setting)
        {
            try
            {
                string configFolder = CombinePath(dir.FullName, CONFIG_FOLDER_NAME);
                string cfgFile = CombinePath(configFolder, CONFIG_FILE_NAME);
                BasicFileInfo configFileInfo = MediaInstanceCreator.GetFileInfoInstance(setting.MediaType, cfgFile, dir.Conn, setting.CustomStorageName);
                if (configFileInfo.Exists)
                {
                    byte[] configBytes = configFileInfo.ReadAllBytes();
                    string configStr = Encoding.UTF8.GetString(configBytes);
                    FSDLConfigInfo fSDLConfigInfo = new FSDLConfigInfo();
                    fSDLConfigInfo.LoadXml(configStr);
                    // A config without a user name makes Equals throw on null; that is swallowed
                    // and also skips this directory's subfolders.
                    if (!fSDLConfigInfo.UserName.Equals(currentUserName, StringComparison.OrdinalIgnoreCase))
                    {
                        fSDLConfigInfo.UserName = currentUserName;
                        configStr = fSDLConfigInfo.GetContent();
                        byte[] contentBytes = Encoding.UTF8.GetBytes(configStr);
                        configFileInfo.Create(contentBytes, true);
                    }
                }

                // GetSubDirectories yields DictionaryEntry pairs whose Value is the child
                // directory object.
                foreach (DictionaryEntry item in dir.GetSubDirectories())
                {
                    BasicDirectoryInfo childFolder = (BasicDirectoryInfo)item.Value;
                    if (!childFolder.IsSystem && !childFolder.Name.Equals(CONFIG_FOLDER_NAME, StringComparison.OrdinalIgnoreCase))
                    {
                        CheckConfigFileUserName(currentUserName, childFolder, setting);
                    }
                }
            }
            catch
            {
                // ignore
            }
        }

        /// <summary>
        /// Serializes the specified root folder.
        /// </summary>
        /// <param name="rootFolder">The root folder.</param>
        /// <returns></returns>
        public static string Serialize(AveRootFolder rootFolder)
        {
            // Writes the AveRootFolder as a RootFolder element with six attributes and three child
            // sections, DeletedSubFolders, DeletedFiles and RealFiles, each present even when
            // empty. Entries are SubFolder or File elements with SPName, plus DiskName for deleted
            // items. The result is the element's OuterXml without an XML declaration, in the form
            // Deserialize reads; a null rootFolder throws to the caller.
            try
            {
                XmlDocument newxmlDoc = new XmlDocument();
                newxmlDoc.LoadXml("<RootFolder/>");
                newxmlDoc.DocumentElement.SetAttribute("DiskName", rootFolder.DiskName);
                newxmlDoc.DocumentElement.SetAttribute("ID", rootFolder.ID.ToString());
                // bool.ToString writes "True" or "False", which Convert.ToBoolean in Deserialize
                // accepts.
                newxmlDoc.DocumentElement.SetAttribute("IsDeleted", rootFolder.IsDeleted.ToString());
                newxmlDoc.DocumentElement.SetAttribute("NetsharePath", rootFolder.MediaPath);
                newxmlDoc.DocumentElement.SetAttribute("SPName", rootFolder.SPName);
                newxmlDoc.DocumentElement.SetAttribute("IndexID", rootFolder.IndexID.ToString());

                //deleted sub folders
                XmlElement folderNode = newxmlDoc.CreateElement("DeletedSubFolders");
                foreach (DictionaryEntry folder in rootFolder.DeletedSubFolders)
                {
                    AveDeletedSubFolder folders = new AveDeletedSubFolder();
                    folders.SPName = folder.Key.ToString();
                    folders.DiskName = folder.Value.ToString();
                    XmlElement foldernNode = newxmlDoc.CreateElement("SubFolder");
                    AddSubFolder(folders, foldernNode);
                    folderNode.AppendChild(foldernNode);
                }
                newxmlDoc.DocumentElement.AppendChild(folderNode);

                //deleted files
                XmlElement deletedFile = newxmlDoc.CreateElement("DeletedFiles");
                foreach (DictionaryEntry file in rootFolder.DeletedFiles)
                {
                    AveDeletedFile files = new AveDeletedFile();
                    files.SPName = file.Key.ToString();
                    files.DiskName = file.Value.ToString();
                    XmlElement filenNode = newxmlDoc.CreateElement("File");
                    AddDeletedFile(files, filenNode);
                    deletedFile.AppendChild(filenNode);
                }
                newxmlDoc.DocumentElement.AppendChild(deletedFile);

                //real files
                XmlElement realFile = newxmlDoc.CreateElement("RealFiles");
                foreach (DictionaryEntry file in rootFolder.RealFiles)
                {
                    AveRealFile files = new AveRealFile();
                    files.SPName = file.Key.ToString();
                    XmlElement filenNode = newxmlDoc.CreateElement("File");
                    AddRealFile(files, filenNode);
                    realFile.AppendChild(filenNode);
                }
                newxmlDoc.DocumentElement.AppendChild(realFile);


                return newxmlDoc.DocumentElement.OuterXml;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Copies the name pair onto the element; the caller appends the element to its section.
        /// </summary>
        private static void AddSubFolder(AveDeletedSubFolder folder, XmlElement xmlnode)
        {

            xmlnode.SetAttribute("SPName", folder.SPName.ToString());
            xmlnode.SetAttribute("DiskName", folder.DiskName.ToString());
        }

        /// <summary>
        /// Same name pair as AddSubFolder, set on a deleted file element.
        /// </summary>
        private static void AddDeletedFile(AveDeletedFile file, XmlElement newelement)
        {

            newelement.SetAttribute("SPName", file.SPName.ToString());
            newelement.SetAttribute("DiskName", file.DiskName.ToString());
        }

        /// <summary>
        /// Real file elements get only SPName, which is all Deserialize reads from them.
        /// </summary>
        private static void AddRealFile(AveRealFile file, XmlElement newelement)
        {
            newelement.SetAttribute("SPName", file.SPName.ToString());
        }
        #region Common

        /// <summary>
        /// Encrypts the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public static string Encrypt(string source)
        {
            // Encrypts the UTF-8 bytes with the AVEKEY blob in 117-byte chunks using PKCS#1 v1.5
            // padding (the false argument) and concatenates each chunk's Base64 text. A 250-byte
            // input is cut into 117, 117 and 16 bytes, giving three Base64 blocks. SPDecrypt can
            // split this back apart only because each block's Base64 text has the same fixed
            // width. A null source throws; the RSA object is cleared in finally on every path.
            RSACryptoServiceProvider rsa = null;
            byte[] toEncryptedBytes;
            byte[] encryptedBytes;
            StringBuilder resultStr = new StringBuilder();
            try
            {
                rsa = new RSACryptoServiceProvider();
                rsa.ImportCspBlob(Convert.FromBase64String(AVEKEY));
                toEncryptedBytes = Encoding.UTF8.GetBytes(source);
                const int length = 117;
                int toEncryptedLength = length;
                int startIndex = 0;
                // Inputs of 117 bytes or fewer, including the empty string, are encrypted in a
                // single call without the loop.
                if (toEncryptedBytes.Length <= length)
                {
                    encryptedBytes = rsa.Encrypt(toEncryptedBytes, false);
                    resultStr.Append(Convert.ToBase64String(encryptedBytes));
                }
                else
                {
                    do
                    {
                        // The last chunk is cut to what remains; the >= also covers an exact fit,
                        // so 234 bytes give two full chunks and no empty third one.
                        if (startIndex + toEncryptedLength >= toEncryptedBytes.Length)
                        {
                            toEncryptedLength = toEncryptedBytes.Length - startIndex;
                        }
                        byte[] temp = new byte[toEncryptedLength];
                        Array.Copy(toEncryptedBytes, startIndex, temp, 0, toEncryptedLength);
                        encryptedBytes = rsa.Encrypt(temp, false);
                        resultStr.Append(Convert.ToBase64String(encryptedBytes));
                        startIndex = startIndex + toEncryptedLength;
                    } while (startIndex < toEncryptedBytes.Length);
                }
            }
            finally
            {
                if (rsa != null)
                {
                    rsa.Clear();
                }
            }
            return resultStr.ToString();
        }

        /// <summary>
        /// Decrypts the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public static string Decrypt(string source)
        {
            // Tries SPDecrypt first; if it throws, asks the local service to decrypt by sending
            // MESSAGE_DECRYPT plus the cipher text, marked as security info so the reply is not
            // logged. Returns "" when the service call throws, and also when the service can't be
            // reached, because SendMessageInternal then returns "" itself.
            try
            {
                return SPDecrypt(source);
            }
            catch (Exception ex)
            {
                mLog.Log(JallaZa.Warn, "AveFileSystem01104", "Get the connector settings failed." + ex.ToString());
                try
                {
                    return SendMessageInternal(MESSAGE_DECRYPT + source, true, -1, true);
                }
                catch (Exception e)
                {
                    mLog.Log(JallaZa.Error, "AveFileSystem01111", "Get the connector settings from archive server failed. reson[" + e.ToString() + "]");
                    return "";
                }

            }

        }

        /// <summary>
        /// Reverses Encrypt: cuts the text into 172-character pieces, Base64-decodes and
        /// RSA-decrypts each with PKCS#1 v1.5 padding, and joins the UTF-8 results, so a
        /// 344-character input is handled as two pieces. A malformed piece, or text encrypted with
        /// a different key, throws to Decrypt.
        /// </summary>
        private static string SPDecrypt(string decryptString)
        {
            bool UseMachineKeyStore = RSACryptoServiceProvider.UseMachineKeyStore;
            StringBuilder resultStr = new StringBuilder();
            RSACryptoServiceProvider rsa = null;
            try
            {
                string secKey = @"<RSA_PRIVATE_KEY_BLOB_BASE64>";
                string xmlKey = secKey;
                // UseMachineKeyStore is a process-wide static; it is switched on for this import
                // so the key goes to the machine store, and the saved value is put back in
                // finally.
                RSACryptoServiceProvider.UseMachineKeyStore = true;
                rsa = new RSACryptoServiceProvider();
                rsa.ImportCspBlob(Convert.FromBase64String(xmlKey));
                const int length = 172;
                int toDecryptedLength = length;
                int startIndex = 0;
                byte[] decryptedBytes;
                byte[] toDecryptedBytes;
                // Input of 172 characters or fewer is decoded as one block with no loop.
                if (decryptString.Length <= length)
                {
                    toDecryptedBytes = Convert.FromBase64String(decryptString);
                    decryptedBytes = rsa.Decrypt(toDecryptedBytes, false);
                    resultStr.Append(Encoding.UTF8.GetString(decryptedBytes));
                }
                else
                {
                    string temp1 = string.Empty;
                    do
                    {
                        // As in Encrypt, the final piece takes whatever remains of the string.
                        if (startIndex + toDecryptedLength >= decryptString.Length)
                        {
                            toDecryptedLength = decryptString.Length - startIndex;
                        }
                        temp1 = decryptString.Substring(startIndex, toDecryptedLength);
                        toDecryptedBytes = Convert.FromBase64String(temp1);
                        decryptedBytes = rsa.Decrypt(toDecryptedBytes, false);
                        resultStr.Append(Encoding.UTF8.GetString(decryptedBytes));
                        startIndex = startIndex + toDecryptedLength;
                    } while (startIndex < decryptString.Length);
                }
            }
            finally
            {
                if (rsa != null)
                {
                    rsa.Clear();
                }
                RSACryptoServiceProvider.UseMachineKeyStore = UseMachineKeyStore;
            }
            return resultStr.ToString();
        }

        /// <summary>
        /// Sends the message.
        /// </summary>
        /// <param name="messagetosend">The messagetosend.</param>
        /// <param name="timeout">The timeout.</param>
        /// <returns></returns>
        public static string SendMessage(string messagetosend, int timeout)
        {
            // Sends and waits for one reply, using timeout in milliseconds for both send and
            // receive when it is positive and 30 seconds otherwise.
            return SendMessageInternal(messagetosend, false, timeout, true);
        }

        private static string SendMessageInternal(string messagetosend, bool isSecurityInfo, int sendTimeOut, bool isWaitforresult)
        {
            FSDLNetwork networker = null;
            string receiveMessage = string.Empty;
            try
            {
                int port = GetArchivePort();
                int result = GetConnection(port, ref networker);
                if (result < 0)
                {
                    return "";
                }
                // A non-positive sendTimeOut, such as the -1 passed by the other overloads,
                // selects the 30-second default for both directions.
                if (sendTimeOut > 0)
                {
                    networker.SendTimeOut = sendTimeOut;
                    networker.ReceiveTimeOut = sendTimeOut;
                }
                else
                {
                    networker.SendTimeOut = 30000;// 30s
                    networker.ReceiveTimeOut = 30000;
                }
                networker.SendMessage(messagetosend);
                Thread.Sleep(1);

                if (isWaitforresult)
                {
                    // Reads one reply only when asked; SendMessageNotWait skips this and always
                    // gets "" back.
                    receiveMessage = networker.ReceiveMessage();
                    if (isSecurityInfo)
                    {
                        mLog.Log(JallaZa.Debug, "AveFileSystem01190", "Decrypt message received from archive server.");
                    }
                    else
                    {
                        mLog.Log(JallaZa.Debug, "AveFileSystem01194", "Message received from archive server.Message[" + receiveMessage + "]");
                    }
                }
                return receiveMessage;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (networker != null)
                {
                    networker.CloseInternalSocket();
                    networker = null;
                }
            }
        }

        /// <summary>
        /// Sends the message.
        /// </summary>
        /// <param name="messagetosend">The messagetosend.</param>
        /// <returns></returns>
        public static string SendMessage(string messagetosend)
        {
            // Default overload: waits for the reply with the 30-second timeouts.
            return SendMessageInternal(messagetosend, false, -1, true);
        }

        /// <summary>
        /// Sends without reading a reply. A failed connection passes silently, while errors during
        /// the send still throw.
        /// </summary>
        public static void SendMessageNotWait(string messagetosend)
        {
            SendMessageInternal(messagetosend, false, -1, false);
        }

        /// <summary>
        /// Gets the connection.
        /// </summary>
        /// <param name="port">The port.</param>
        /// <param name="mNetWorker">The m net worker.</param>
        /// <returns></returns>
        public static int GetConnection(int port, ref FSDLNetwork mNetWorker)
        {
            // Connects to the loopback address on port. Returns 1 with mNetWorker set, or -1 with
            // mNetWorker left as passed when Connect throws; the exception is discarded.
            int result = -1;
            try
            {
                mNetWorker = FSDLNetwork.Connect("127.0.0.1", port);
                result = 1;
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Gets the root dir.
        /// </summary>
        /// <returns></returns>
        private static string GetRootDir()
        {
            // Derives an install folder from a service's ImagePath by dropping the last two path
            // segments and a leading quote. For C:\Svc\bin\a.exe wrapped in double quotes, the
            // last backslash is at index 11, the backward search from 10 finds the one at 7, and
            // Substring(0, 7) minus the quote gives "C:\Svc". The first service key is tried, then
            // the second; with neither it returns "", and a parse error is logged and also gives
            // "".
            string rootdir = "";
            RegistryKey rk = null;
            rk = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\RalmeNo - DocAve CE Client Service", false);
            if (rk == null)
            {
                rk = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\DocAve Communication Service", false);
            }
            if (rk != null)
            {
                try
                {
                    string path = (string)rk.GetValue("ImagePath");
                    int slashindex = path.LastIndexOf('\\');
                    if (slashindex > 0)
                    {
                        slashindex--;
                        // LastIndexOf(char, startIndex, count) searches backward from startIndex
                        // over count characters, which here covers the character before the last
                        // backslash down to index 1.
                        slashindex = path.LastIndexOf('\\', slashindex, slashindex);
                    }
                    if (slashindex > 0)
                    {
                        rootdir = path.Substring(0, slashindex);
                    }
                    if (rootdir.StartsWith("\""))
                    {
                        rootdir = rootdir.Substring(1);
                    }
                }
                catch (Exception ex)
                {
                    mLog.Log(JallaZa.Warn, "AveFileSystem00861", "Can't get Root Dir " + ex.ToString());
                }
            }
            return rootdir;
        }

        /// <summary>
        /// Judges the has product.
        /// </summary>
        /// <param name="ProductSeriName">Name of the product seri.</param>
        /// <param name="ProductName">Name of the product.</param>
        /// <returns></returns>
        public static bool JudgeHasProduct(string ProductSeriName, string ProductName)
        {
            // True when HKLM\Software\<ProductSeriName>\<ProductName> exists and has a "path"
            // value; any registry error gives false.
            bool re = false;
            try
            {
                RegistryKey allUserKey = Registry.LocalMachine;
                RegistryKey productKey = allUserKey.OpenSubKey(@"Software\" + ProductSeriName + @"\" + ProductName, false);
                if ((productKey != null) && productKey.GetValue("path") != null)
                {
                    re = true;
                }
            }
            catch
            {
            }

            return re;
        }

        /// <summary>
        /// Updates the folder properties.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <param name="rootfolder">The rootfolder.</param>
        public static void UpdateFolderProperties(SPFolder folder, AveRootFolder rootfolder)
        {
            // Stores Serialize(rootfolder) under KEY_FSDL_ROOTFOLDER. A folder with no list item,
            // such as a list root folder, keeps it in its own property bag and is saved with
            // Update. Any other folder keeps it on its item, saved with SystemUpdate(false), which
            // leaves Modified, Editor and the version unchanged. Errors are rethrown.
            try
            {
                if (folder.Item == null)
                {
                    if (folder.Properties.ContainsKey(KEY_FSDL_ROOTFOLDER))
                    {
                        folder.Properties[KEY_FSDL_ROOTFOLDER] = Serialize(rootfolder);
                    }
                    else
                    {
                        folder.Properties.Add(KEY_FSDL_ROOTFOLDER, Serialize(rootfolder));
                    }
                    folder.Update();
                }
                else
                {
                    if (folder.Item.Properties.ContainsKey(KEY_FSDL_ROOTFOLDER))
                    {
                        folder.Item.Properties[KEY_FSDL_ROOTFOLDER] = Serialize(rootfolder);
                    }
                    else
                    {
                        folder.Item.Properties.Add(KEY_FSDL_ROOTFOLDER, Serialize(rootfolder));
                    }
                    folder.Item.SystemUpdate(false);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Updates the folder properties.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <param name="rootfolder">The rootfolder.</param>
        /// <param name="properties">The properties.</param>
        public static void UpdateFolderProperties(SPFolder folder, AveRootFolder rootfolder, SPItemEventProperties properties)
        {
            // Same write as the two-argument overload, but first opens the site with the system
            // account's user token and the web at properties.RelativeWebUrl, then fetches the
            // folder again by URL, so the update runs with system account rights rather than the
            // event user's. The site and web are disposed on leaving.
            try
            {
                using (SPSite site = new SPSite(properties.SiteId, folder.ParentWeb.Site.SystemAccount.UserToken))
                {
                    using (SPWeb web = site.OpenWeb(properties.RelativeWebUrl))
                    {
                        folder = web.GetFolder(folder.Url);
                        if (folder.Item == null)
                        {
                            if (folder.Properties.ContainsKey(KEY_FSDL_ROOTFOLDER))
                            {
                                folder.Properties[KEY_FSDL_ROOTFOLDER] = Serialize(rootfolder);
                            }
                            else
                            {
                                folder.Properties.Add(KEY_FSDL_ROOTFOLDER, Serialize(rootfolder));
                            }
                            folder.Update();
                        }
                        else
                        {
                            if (folder.Item.Properties.ContainsKey(KEY_FSDL_ROOTFOLDER))
                            {
                                folder.Item.Properties[KEY_FSDL_ROOTFOLDER] = Serialize(rootfolder);
                            }
                            else
                            {
                                folder.Item.Properties.Add(KEY_FSDL_ROOTFOLDER, Serialize(rootfolder));
                            }
                            folder.Item.SystemUpdate(false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Updates the folder.
        /// </summary>
        /// <param name="folder">The folder.</param>
        public static void UpdateFolder(SPFolder folder)
        {
            // Saves a folder with the same dispatch: Update for a folder without a list item,
            // SystemUpdate(false) on its item otherwise.
            if (folder.Item == null)
            {
                folder.Update();
            }
            else
            {
                folder.Item.SystemUpdate(false);
            }
        }

        /// <summary>
        /// Saves the NetShare info.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="settings">The settings.</param>
        public static void SaveNetShareInfo(SPList list, AveFileShareSettings settings)
        {
            // Caches the plain settings text for the list, then encrypts it into the root folder's
            // KEY_FSDL_NETSHARE property and saves. The cache is updated first, so
            // GetConnectorSettings in this process returns the new text even if encryption or
            // Update below throws.
            try
            {
                SPFolder folder = list.RootFolder;
                string originalCfg = settings.ToString();
                UpdateConnectorSettings(list.ID, originalCfg);
                string netShareInfo = Encrypt(originalCfg);
                if (folder.Properties.ContainsKey(KEY_FSDL_NETSHARE))
                {
                    folder.Properties[KEY_FSDL_NETSHARE] = netShareInfo;
                }
                else
                {
                    folder.Properties.Add(KEY_FSDL_NETSHARE, netShareInfo);
                }
                folder.Update();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Checks the cloud certificate.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="certificate">The certificate.</param>
        /// <param name="chain">The chain.</param>
        /// <param name="sslPolicyErrors">The SSL policy errors.</param>
        /// <returns></returns>
        public static bool CheckCloudCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            // Has the signature of a certificate validation callback and accepts a server
            // certificate only when SslPolicyErrors is None, meaning the chain, name and
            // availability checks all passed.
            if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.None)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Saves the permission settings.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="permissionSettings">The permission settings.</param>
        public static void SavePermissionSettings(SPList list, string permissionSettings)
        {
            // Stores permissionSettings as given, unencrypted, in the root folder's KEY_FSDL_ROLE
            // property and saves with Update; errors are rethrown.
            try
            {
                SPFolder folder = list.RootFolder;
                if (folder.Properties.ContainsKey(KEY_FSDL_ROLE))
                {
                    folder.Properties[KEY_FSDL_ROLE] = permissionSettings;
                }
                else
                {
                    folder.Properties.Add(KEY_FSDL_ROLE, permissionSettings);
                }
                folder.Update();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Updates the diskname property in specificed folder.
        /// </summary>
        /// <param name="folder">Parent folder.</param>
        public static void UpdateFolderDiskNamePro(SPFolder folder, string diskName)
        {
            // Writes diskName under FOLDERDISKNAME with the folder-or-item rule of
            // UpdateFolderProperties: the folder's own bag and Update when it has no item,
            // otherwise the item's bag and SystemUpdate(false). It writes even when the value is
            // unchanged, and failures propagate.
            if (folder.Item == null)
            {
                if (folder.Properties.ContainsKey(FOLDERDISKNAME))
                {
                    folder.Properties[FOLDERDISKNAME] = diskName;
                }
                else
                {
                    folder.Properties.Add(FOLDERDISKNAME, diskName);
                }
                folder.Update();
            }
            else
            {
                if (folder.Item.Properties.ContainsKey(FOLDERDISKNAME))
                {
                    folder.Item.Properties[FOLDERDISKNAME] = diskName;
                }
                else
                {
                    folder.Item.Properties.Add(FOLDERDISKNAME, diskName);
                }
                folder.Item.SystemUpdate(false);
            }
        }

        /// <summary>
        /// Updates the diskname property in specificed file.
        /// </summary>
        /// <param name="item">Parent item.</param>
        public static void UpdateFileDiskNamePro(SPListItem item, string diskName)
        {
            // Writes the field only when it is null or differs by ordinal, case-sensitive
            // comparison, so an unchanged name triggers no SystemUpdate; when it does write,
            // SystemUpdate(false) leaves Modified, Editor and the version as they were.
            if (item[FILEDISKNAME] == null || !item[FILEDISKNAME].ToString().Equals(diskName, StringComparison.Ordinal))
            {
                item[FILEDISKNAME] = diskName;
                item.SystemUpdate(false);
            }
        }

        #region change report file method
        //successful file/folder
        //  REPORT_SITE
        //  FS_DRIVE_NAME:FS_FOLDER_PATH
        //  ACTION:
        //  DELETE_FOLDER/DELETE_FILE:DISKNAME
        //  ADD_FOLDER/ADD_FILE:SPNAME!DISKNAME
        //  UPDATE_FOLDER/UPDATE_FILE:SPNAME!OLD_DISKNAME->DISKNAME
        // RESULT:
        //  SUCCESSFUL/ASK/FAILED
        //  REASON:EXCEED | READONLY | HIDDEN | EMPTY_NAME | UNEXPECTED_REASON
        //  WRITE REPORT
        public static void writeReportContent(StreamWriter writer, string sharePoint, string spurl, string filesystem, string fspath, string action, string acContent, string result, string reason)
        {
            // Writes one report line made by joining all eight parts with no separator, so any
            // spacing must already be inside the parts, as in SYNC_SHAREPOINT and SYNC_FILESYSTEM.
            // A null writer is skipped and write errors are swallowed, so a failing report never
            // stops the caller.
            try
            {
                if (writer != null)
                {
                    writer.WriteLine(sharePoint + spurl + filesystem + fspath + action + acContent + result + reason);
                }
            }
            catch
            {
                // ignore
            }
        }
        /// <summary>
        /// Writes content as one line, with the same handling of a null writer and swallowed
        /// errors.
        /// </summary>
        public static void writeReportContent(StreamWriter writer, string content)
        {
            try
            {
                if (writer != null)
                {
                    writer.WriteLine(content);
                }
            }
            catch
            {
                // ignore
            }
        }
        #endregion
        /// <summary>
        /// Gets the file extension from file name or path.
        /// </summary>
        /// <param name="fileNameOrPath">The file name or path.</param>
        /// <returns></returns>
        public static string GetFileExtension(string fileNameOrPath)
        {
            // Returns the extension, including its dot, from the part after the last backslash.
            // "C:\d\a.tar.gz" gives ".gz", "C:\v1.0\readme" gives "" because the only dot is in a
            // folder name, and "name." gives ".". Null, empty, a trailing backslash or a name with
            // no dot all give "".
            try
            {
                if (string.IsNullOrEmpty(fileNameOrPath))
                {
                    return string.Empty;
                }
                string name = string.Empty;
                if (fileNameOrPath.Contains("\\"))
                {
                    name = fileNameOrPath.Substring(fileNameOrPath.LastIndexOf("\\") + 1);
                }
                else
                {
                    name = fileNameOrPath;
                }

                if (string.IsNullOrEmpty(name) || !name.Contains("."))
                {
                    return string.Empty;
                }
                return name.Substring(name.LastIndexOf("."));
            }
            catch
            {
                return string.Empty;
            }
        }
        public static int GetVersionFromLabel(string label)
        {
            try
            {
                // Packs a "major.minor" label into one integer as major * 512 + minor, so "2.3"
                // gives 1027 and "1.0" gives 512. A label that Version can't parse, including a
                // bare "2", returns 1.
                Version version = new Version(label);
                //InternalVersion.ServerRelative(major maximum numbers:8388607 minor maximum numbers 511)
                return version.Major * 512 + version.Minor;
            }
            catch
            {
            }
            return 1;
        }
        /// <summary>
        /// Inverse of GetVersionFromLabel: 1027 gives "2.3" and 512 gives "1.0"; a value below 512
        /// has major 0, so 1 gives "0.1".
        /// </summary>
        public static string GetLableFromVersion(int version)
        {
            string lable;
            try
            {
                int major = version / 512;
                lable = major.ToString() + "." + (version % 512).ToString();
            }
            catch
            {
                return null;
            }
            return lable;
        }
        #endregion
    }
}
