/*
 * Value type bundling an item's sorted properties with its file info and a list of attachment file
 * infos.
 */
using System.Collections.Generic;
using System.Collections;
using Microsoft.SharePoint;
namespace RalmeNo.Migrator
{
    public struct RawItem
    {
        public SortedList<string, Property> mItemProperties;
        public FileLinkInfo mFileInfo;
        public List<FileLinkInfo> mAttachmentsInfo;
    }
}
