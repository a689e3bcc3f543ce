using System.Security.Principal;

namespace RalmeNo.Migrator
{
    /// <summary>
    /// 用以将Exchange ACL对应成SharePoint ACL
    /// Permission Level ACL
    /// rights
    /// Full Control F
    /// Edit and Delete any E
    /// Edit and Delete owned Eo
    /// Create Items and Folders  C3
    /// Create Items   C1
    /// View Items  V
    /// Create Subfolders  C2
    /// Read Items Read Items?
    /// Edit Permission  EMail
    /// Delete any item Folder Delete any item?
    /// Delete owned item Folder Delete owned item?
    /// Delete Container DeleteAll Delete Items and Folders
    /// Delete Content ????
    /// rights details
    /// pr.acrList No NONE
    /// pr.acrCreateContainer,  pr.acrCreateSubfolder
    /// pr.acrCreateItem  pr.acrCreateItem
    /// pr.acrListContents pr.acrListContents(registed as OTRead)
    /// pr.acrReadItems pr.acrReadItems
    /// pr.acrReadPermission pr.acrReadPermission
    /// pr.acrRename pr.acrRename(registed as OTAny)
    /// pr.acrDeleteAnyItem, pr.acrDeleteAnyContainer pr.acrDeleteAnyItem
    /// pr.acrDeleteOwnItem, pr.acrDeleteOwnContainer pr.acrDeleteOwnItem
    /// pr.acrReadItemsVisibleRowCount
    /// pr.acrReadItemsVisibleByte
    /// </summary>
    public class ACLMapper
    {
        #region OL P-FLAGS
        /// <summary>
        /// Outlook permission bits. Each is a distinct power of two, so rights combine with OR and
        /// are tested with AND. Example: read, create, edit own and delete own give 1+2+8+16 = 27.
        /// rDeleteAll is bit 16, well above the others.
        /// </summary>
        private const uint rOlNone = 0;
        private const uint rOlReadAny = 1;
        private const uint rOlCreate = 2;
        private const uint rOlEditOwned = 8;
        private const uint rOlDeleteOwned = 16;
        private const uint rOlEditAny = 32;
        private const uint rOlDeleteAny = 64;
        private const uint rOlCreateSubfolder = 128;
        private const uint rOlOwner = 256;
        private const uint rOlContact = 512;
        private const uint rOlFolderVisible = 1024;
        private const uint rDeleteAll = 65536;
        #endregion

        #region EX PR FOLDER FLAGS
        /// <summary>
        /// Exchange folder rights have their own bit layout. The same bit can mean a different
        /// right in the Outlook set or the message set.
        /// </summary>
        private const uint rEfListContents = 1;
        private const uint rEfCreateItem = 2;
        private const uint rEfCreateContainer = 4;
        private const uint rEfReadProperty = 8;
        private const uint rEfWriteProperty = 16;
        private const uint rEfWriteOwnProperty = 32;
        private const uint rEfDeleteOwnItem = 64;
        private const uint rEfReadAttributes = 128;
        private const uint rEfWriteAttributes = 256;
        private const uint rEfViewItem = 2048;
        private const uint rEfOwner = 16384;
        private const uint rEfContact = 32768;
        /// <summary>
        /// The named flags sum to 0xC9FF (51711), and OR with 0x1F0000 gives 0x1FC9FF (2083327).
        /// </summary>
        private const uint rEfFull = rEfListContents | rEfCreateItem | rEfCreateContainer |
                                     rEfReadProperty | rEfWriteProperty | rEfWriteOwnProperty |
                                     rEfDeleteOwnItem | rEfReadAttributes | rEfWriteAttributes |
                                     rEfViewItem | rEfOwner | rEfContact | 0x1F0000;
        #endregion

        #region EX PR MESSAGE FLAGS
        /// <summary>
        /// Message rights reuse low bits with other meanings. Bit 64 is DeleteOwnItem for folders
        /// but is unused here, where DeleteOwnItem is 1024.
        /// </summary>
        private const uint rEmReadBody = 1;
        private const uint rEmWriteBody = 2;
        private const uint rEmAppendMsg = 4;
        private const uint rEmReadProperty = 8;
        private const uint rEmWriteProperty = 16;
        private const uint rEmExecute = 32;
        private const uint rEmReadAttributes = 128;
        private const uint rEmWriteAttributes = 256;
        private const uint rEmWriteOwnProperty = 512;
        private const uint rEmDeleteOwnItem = 1024;
        private const uint rEmViewItem = 2048;
        /// <summary>
        /// The named flags sum to 0xFBF (4031), and with 0x1F0000 the mask is 0x1F0FBF.
        /// </summary>
        private const uint rEmFull = rEmReadBody | rEmWriteBody | rEmAppendMsg | 
                                     rEmReadProperty | rEmWriteProperty | rEmExecute | 
                                     rEmReadAttributes | rEmWriteAttributes |
                                     rEmWriteOwnProperty | rEmDeleteOwnItem | rEmViewItem | 0x1F0000;
        #endregion

        /// <summary>
        /// Exchange ACL Informations
        /// </summary>
        private struct OutlookACLEntry
        {
            /// <summary>
            /// Folder and message masks are kept apart because their bit layouts differ. Never test
            /// one mask with the other set's constants.
            /// </summary>
            public string LoginName;
            public string Name;
            public uint FolderPermission;
            public uint MessagePermission;  
        }  
    }
}
