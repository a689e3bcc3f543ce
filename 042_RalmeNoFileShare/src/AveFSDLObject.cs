using System;
using System.Collections;

namespace RalmeNo.FileShare
{
    /// <summary>
    /// the root folder object
    /// </summary>
    [Serializable]
    public class AveRootFolder
    {
        /// <summary>
        /// the id of the root folder object
        /// </summary>
        public Guid ID = Guid.Empty;

        /// <summary>
        /// the root folder is deleted or not
        /// </summary>
        public bool IsDeleted = false;

        /// <summary>
        /// the deleted sub folder objects
        /// </summary>
        public Hashtable DeletedSubFolders = new Hashtable(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// the deleted file objects
        /// </summary>
        public Hashtable DeletedFiles = new Hashtable(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Like the deleted-item tables above, keys compare ordinally ignoring case, so names
        /// differing only in case share one entry.
        /// </summary>
        public Hashtable RealFiles = new Hashtable(StringComparer.OrdinalIgnoreCase);

        public string DiskName = string.Empty;
        public string SPName = string.Empty;

        public string MediaPath = string.Empty;

        public string ContianerName = String.Empty;

        /// <summary>
        /// the index of this object
        /// </summary>
        public int IndexID = -1;
    }

    /// <summary>
    /// the deleted sub folder
    /// </summary>
    [Serializable]
    public class AveDeletedSubFolder
    {
        public string SPName = string.Empty;
        public string DiskName = string.Empty;
    }

    /// <summary>
    /// the deleted file
    /// </summary>
    [Serializable]
    public class AveDeletedFile
    {
        public string SPName = string.Empty;
        public string DiskName = string.Empty;
    }
    /// <summary>
    /// the realfile object
    /// </summary>
    [Serializable]
    public class AveRealFile
    {
        public string SPName = string.Empty;
    }

    /// <summary>
    /// Unlike the folder and file records above, this class is not marked Serializable.
    /// </summary>
    public class ServerAndLicenseStatus
    {
        /// <summary>
        /// A fresh instance has every flag false, including IsServerAlive, until a status check
        /// sets them.
        /// </summary>
        public bool IsServerAlive = false;
        public bool IsLicenseExpired = false;
        public bool IsTimeOut = false;
        public bool IsErrorHappened = false;
    }
}
