/*
 * Parses a server-settings XML string into lists of the SharePoint permissions needed for the
 * load, syn and move operations under one media type. The constructor stores the trimmed string,
 * and Initialize picks the settings element that applies. For UNC types that is FileShareSettings,
 * which also yields the UNC paths. The three cloud types use the first CloudStorageSettings
 * element, and CustomStorage uses the ThirdPartyStorageSettings element whose ID matches the given
 * config id. The permission codes in that element's FunctionSettings are sorted into site-admin,
 * farm-admin or base-permission lists. Any missing required element makes the constructor throw,
 * and nothing changes the results afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using Microsoft.SharePoint;

namespace RalmeNo.FileShare
{
    public class ConnectorServerSettings
    {
        /// <summary>
        /// Returns the internal list itself, so a caller that changes it changes this object. Each
        /// entry names an operation whose setting contained code 4.
        /// </summary>
        public List<ServerPermissions> SiteAdminPermissions
        {
            get
            {
                return mSiteAdminPermissions;
            }
        }

        /// <summary>
        /// Returns the internal list itself. Each entry names an operation whose setting contained
        /// code 5.
        /// </summary>
        public List<ServerPermissions> FarmAdminPermissions
        {
            get
            {
                return mFarmAdminPermissions;
            }
        }

        public string ServerSettings
        {
            get { return mServerSettings; }
        }
        /// <summary>
        /// Holds the location attribute of each FunctionSettings child, filled in only for the
        /// UNCPath and WMSUNCPath media types.
        /// </summary>
        public List<string> UNCPaths
        {
            get { return mUncPaths; }
        }
        public int LoadLimitCount
        {
            get { return mLoadLimit; }
        }
        public int FolderPermissionSettingFlag
        {
            get { return mFolderPermissionSettingFlag; }
        }
        public List<SPBasePermissions> LoadPermissions
        {
            get { return mLoadPermissions; }
        }
        public List<SPBasePermissions> SYNPermissions
        {
            get { return mSYNPermissions; }
        }
        public List<SPBasePermissions> MovePermissions
        {
            get { return mMovePermissions; }
        }

        public FSDLMediaType MediaType
        {
            get { return mMediaType; }
        }
        
        private string mServerSettings = string.Empty;
        private List<string> mUncPaths = new List<string>();
        private List<SPBasePermissions> mLoadPermissions = new List<SPBasePermissions>();
        private List<SPBasePermissions> mSYNPermissions = new List<SPBasePermissions>();
        private List<SPBasePermissions> mMovePermissions = new List<SPBasePermissions>();
        private List<ServerPermissions> mSiteAdminPermissions = new List<ServerPermissions>();
        private List<ServerPermissions> mFarmAdminPermissions = new List<ServerPermissions>();
        /// <summary>
        /// Both -1 defaults remain when the attribute is missing or not an integer.
        /// </summary>
        private int mLoadLimit = -1;
        private int mFolderPermissionSettingFlag = -1;
        private FSDLMediaType mMediaType = FSDLMediaType.UNCPath;
        private const string LOAD = "load";
        private const string SYN = "syn";
        private const string MOVE = "move";
        private const string LOADLIMIT = "limitCount";
        public ConnectorServerSettings(string serversettings,FSDLMediaType mediatype,string customConfigID)
        {
            // An empty string is rejected here in the same way as null.
            if (String.IsNullOrEmpty(serversettings))
            {
                throw new ArgumentNullException("serversettings");
            }
            mServerSettings = serversettings.Trim();
            mMediaType = mediatype;
            Initialize(customConfigID);
        }
        private void Initialize(string customConfigID)
        {

            XmlDocument xdSerserSettings = new XmlDocument();
            xdSerserSettings.LoadXml(mServerSettings);
            XmlElement SettingsXMLelement=null;

            if (mMediaType == FSDLMediaType.UNCPath || mMediaType == FSDLMediaType.WMSUNCPath)//FileShare
            {
                // The XmlNodeList indexer returns null when no element matches. The null check
                // below then lets this case reach the final throw.
                SettingsXMLelement = (XmlElement)xdSerserSettings.DocumentElement.GetElementsByTagName("FileShareSettings")[0];

                if (SettingsXMLelement != null)
                {
                    XmlElement functionSettings = (XmlElement)SettingsXMLelement.GetElementsByTagName("FunctionSettings")[0];
                    if (functionSettings == null)
                    {
                        throw new ArgumentNullException("There is no server settings available.");
                    }
                    // Each child element adds its location, and a child without one adds an empty
                    // string.
                    foreach (XmlElement element in functionSettings.ChildNodes)
                    {
                        mUncPaths.Add(element.GetAttribute("location"));
                    }
                }
            }
            else if (mMediaType == FSDLMediaType.CloudFiles)//CloudFiles
            {
                SettingsXMLelement = (XmlElement)xdSerserSettings.DocumentElement.GetElementsByTagName("CloudStorageSettings")[0];
            }
            else if (mMediaType == FSDLMediaType.AzureFiles)
            {
                // AzureFiles and AmazonFiles read the same CloudStorageSettings element as
                // CloudFiles.
                SettingsXMLelement = (XmlElement)xdSerserSettings.DocumentElement.GetElementsByTagName("CloudStorageSettings")[0];
            } //AmazonFiles
            else if(mMediaType == FSDLMediaType.AmazonFiles)
            {
                SettingsXMLelement = (XmlElement)xdSerserSettings.DocumentElement.GetElementsByTagName("CloudStorageSettings")[0];
            }//CustomStorage config
            else if (mMediaType == FSDLMediaType.CustomStorage)
            {
                if (String.IsNullOrEmpty(customConfigID))
                {
                    throw new ArgumentNullException("The custom config id is null.");
                }
                // This searches the whole document. The first element whose ID matches, ignoring
                // case, is used, and each element visited before a match must have an ID
                // attribute.
                XmlNodeList customStorageSettings = xdSerserSettings.GetElementsByTagName("ThirdPartyStorageSettings");
                foreach (XmlNode node in customStorageSettings)
                {
                    if (customConfigID.Equals(node.Attributes["ID"].Value, StringComparison.OrdinalIgnoreCase))
                    {
                        SettingsXMLelement = (XmlElement)node;
                        break;
                    }
                }
            }
            // This is null for media type None, for a missing FileShareSettings or
            // CloudStorageSettings element, or for an unmatched custom config id. All of these end
            // in the throw at the bottom.
            if (SettingsXMLelement != null)
            {
                // This takes the first FunctionSettings found anywhere below the chosen element.
                SettingsXMLelement = (XmlElement)SettingsXMLelement.GetElementsByTagName("FunctionSettings")[0];
                if (SettingsXMLelement == null)
                {
                    throw new ArgumentNullException("There is no server settings available.");
                }

                string permissionList = SettingsXMLelement.GetAttribute(LOAD);
                // Codes are separated by "|" and empty entries are dropped. For example, "2|4||5"
                // puts the conversion of 2 into the load list, adds LOAD to the site-admin list
                // and adds LOAD to the farm-admin list. A code that is not an integer makes
                // Convert.ToInt32 throw out of the constructor.
                string[] tmpPermissionSet = permissionList.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string permission in tmpPermissionSet)
                {
                    int serverPermValue = Convert.ToInt32(permission);
                    if (serverPermValue == 4)
                    {
                        mSiteAdminPermissions.Add(ServerPermissions.LOAD);
                    }
                    else if (serverPermValue == 5)
                    {
                        mFarmAdminPermissions.Add(ServerPermissions.LOAD);
                    }
                    else
                    {
                        SPBasePermissions basePerm = AveFileUtilities.ConvertServerPermissionToBasePermission(serverPermValue);
                        // The base-permission lists skip duplicates, but the admin lists do not.
                        if (!mLoadPermissions.Contains(basePerm))
                            mLoadPermissions.Add(basePerm);
                    }
                }

                permissionList = SettingsXMLelement.GetAttribute(SYN);
                tmpPermissionSet = permissionList.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string permission in tmpPermissionSet)
                {
                    int serverPermValue = Convert.ToInt32(permission);
                    if (serverPermValue == 4)
                    {
                        mSiteAdminPermissions.Add(ServerPermissions.SYN);
                    }
                    else if (serverPermValue == 5)
                    {
                        mFarmAdminPermissions.Add(ServerPermissions.SYN);
                    }
                    else
                    {
                        SPBasePermissions basePerm = AveFileUtilities.ConvertServerPermissionToBasePermission(serverPermValue);
                        if (!mSYNPermissions.Contains(basePerm))
                            mSYNPermissions.Add(basePerm);
                    }
                }

                permissionList = SettingsXMLelement.GetAttribute(MOVE);
                tmpPermissionSet = permissionList.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string permission in tmpPermissionSet)
                {
                    int serverPermValue = Convert.ToInt32(permission);
                    if (serverPermValue == 4)
                    {
                        mSiteAdminPermissions.Add(ServerPermissions.MOVE);
                    }
                    else if (serverPermValue == 5)
                    {
                        mFarmAdminPermissions.Add(ServerPermissions.MOVE);
                    }
                    else
                    {
                        SPBasePermissions basePerm = AveFileUtilities.ConvertServerPermissionToBasePermission(serverPermValue);
                        if (!mMovePermissions.Contains(basePerm))
                            mMovePermissions.Add(basePerm);
                    }
                }

                try
                {
                    // A missing attribute reaches Convert.ToInt32 as an empty string and throws.
                    // The catch then keeps the -1 default.
                    mLoadLimit = Convert.ToInt32(SettingsXMLelement.GetAttribute(LOADLIMIT));
                }
                catch
                {

                }

                try
                {
                    mFolderPermissionSettingFlag = Convert.ToInt32(SettingsXMLelement.GetAttribute("folderPermissionSettingFlag"));
                }
                catch
                {

                }
            }
            else
            {
                throw new ArgumentNullException("There is no server settings available.");
            }
        }
    }

    /// <summary>
    /// Records which operation an admin-level code was attached to.
    /// </summary>
    public enum ServerPermissions
    {
        LOAD,
        SYN,
        MOVE
    }
}
