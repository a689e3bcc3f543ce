using System;
using System.Runtime.InteropServices;
using Microsoft.SharePoint;
using Ralmeno.Common;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebPartPages;
using System.Data.SqlClient;
namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Implementation of AveSPFolder to support SP2007
    /// </summary>
    [AveVersion("$Revision: 117303 $")]
    public class AveSPFolder : AveSPItem
    {
        private static EvtaBex mLog = EvtaBex.GetLogger("AveBackup", "Folder");
        public string ServerRelativeUrl
        {
            get { return mFolderServerRelativeUrl; }
        }
        /// <summary>
        /// Out-of-place with a connection, the path comes from the database lookup instead of
        /// mPath; otherwise mPath is returned.
        /// </summary>
        public override string FullPath
        {
            get
            {
                if (mIsOutOfPlace && mConn != null)
                {
                    string oldDocLibPath;
                    // An empty id skips the lookup and yields an empty path.
                    if (mId == Guid.Empty)
                        oldDocLibPath = string.Empty;
                    else
                    {
                        oldDocLibPath = mConn.GetFolderPathByFolderId(mId);
                    }
                    // Checked last, so for the system folder this lookup overrides the one above,
                    // even with an empty id.
                    if (mName == AveSPFolder.SYSTEM_FOLDER_NAME)
                        oldDocLibPath = mConn.GetListFolderPath(mId);
                    return oldDocLibPath;
                }
                else
                {
                    return mPath;
                }
            }
        }
        #region Public Variables
        public bool mEnableDocFilter = false;
        public bool mEnableContentTypeFilter = false;
        public bool mEnableUserFilter = false;

        /// <summary>
        /// indentify the web where the folder is located
        /// </summary>
        public AveSPWeb mAveSPWeb;

        public AveSPList mAveSPList;

        /// <summary>
        /// Might be null for discussion
        /// </summary>
        public SPFolder mFolder;

        /// <summary>
        /// mPath == mFolder.ServerRelativeUrl
        /// </summary>
        public string mPath;

        /// <summary>
        /// whether current folder is a discussion thicket folder
        /// </summary>
        public bool isThicketFolder = false;

        /// <summary>
        /// whether current folder is in a discussion thicket folder
        /// </summary>
        public bool isInThicketFolder = false;

        public bool isDiscussion = false;

        /// <summary>
        /// Name that marks the list's system folder in FullPath.
        /// </summary>
        public const string SYSTEM_FOLDER_NAME = "{System Folder}";
        public int checkNum = 0;
        #endregion

        /// <summary>
        /// Defaults to false, so FullPath returns mPath until it is set.
        /// </summary>
        private bool mIsOutOfPlace = false;

        private string mFolderServerRelativeUrl;
    }
}
