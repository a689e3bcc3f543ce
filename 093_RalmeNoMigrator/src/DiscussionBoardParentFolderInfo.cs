/*
 * Bundles the state for one discussion-board parent folder: its SharePoint list item, properties
 * sorted by string key, two update flags, the last update time, user info, and the list's identity
 * and type.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
namespace RalmeNo.Migrator
{
    public class DiscussionBoardParentFolderInfo
    {
        public SortedList<string, Property> mProperties;
        public SPListItem mParentFolder;
        public bool mJustUpdateTime;
        public bool mIsrootNew;
        public DateTime mLastUpatedTime;
        public ListItemInfo mUserInfo;
        public Guid mListId;
        public string mListType;
    }
}
