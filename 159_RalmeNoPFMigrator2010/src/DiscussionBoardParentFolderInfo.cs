/*
 * Per-folder discussion board state: the parent folder item, its list id and type, user info, last
 * update time and two flags.
 */
using System;
using Microsoft.SharePoint;

namespace RalmeNo.PFMigrator2010
{
    public class DiscussionBoardParentFolderInfo
    {
        public bool mJustUpdateTime;
        public bool mIsrootNew;
        public DateTime mLastUpatedTime;
        public ListItemInfo mUserInfo;
        public SPListItem mParentFolder;
        public Guid mListId;
        public string mListType;
    }
}
