using System;
using System.Collections.Generic;
using Ralmeno.Common;
using Microsoft.SharePoint;

namespace RalmeNo.PFMigrator2010
{
    /// <summary>
    /// Per-container state for one migrated folder. No field has an initializer, so mSubItems,
    /// mLinkTo and mExtraLinkTo start null and the flags start false until a caller sets them.
    /// </summary>
    public class FolderWrapper
    {
        /// <summary>
        /// equal to MigrationType.cs
        /// </summary>
        public int migrationType;

        /// <summary>
        /// Sub items of the container.
        /// </summary>
        public List<string> mSubItems;
        /// <summary>
        /// Making decision whether do security migration or not.
        /// </summary>
        public bool mMigrateSecurity;

        /// <summary>
        /// Source path.
        /// Path of container.
        /// </summary>
        public string mPath;

        /// <summary>
        /// Source Name.
        /// Name of container.
        /// </summary>
        public string mName;

        /// <summary>
        /// Source ParentPath
        /// </summary>
        public string mParentPath;

        /// <summary>
        /// Source Folder Type
        /// </summary>
        public string mFolderType;

        /// <summary>
        /// Determine whether if source is the same template with the destination.
        /// true : they are same.
        /// false : they are different.
        /// </summary>
        public bool mSameTypeAsParent;

        /// <summary>
        /// Path after trimed.
        /// </summary>
        public string mTrimPath;

        /// <summary>
        /// Name after trimed.
        /// </summary>
        public string mTrimName;

        /// <summary>
        /// Target list information.
        /// </summary>
        public ListWrapper mListInfo;

        /// <summary>
        /// Address when create list.
        /// </summary>
        public string mListServerRelativeUrl;

        /// <summary>
        /// False by default. It is only set to true where a caller assigns it.
        /// </summary>
        public bool mIsTruncated;
        /// <summary>
        /// Links to this folder.
        /// </summary>
        public List<LinkInfo> mLinkTo;
        /// <summary>
        /// Extra links.
        /// </summary>
        public List<LinkInfo> mExtraLinkTo;
        /// <summary>
        /// False by default. It holds only what the caller records for this job's folder set.
        /// </summary>
        public bool mHasParentFolderInJob;
    }
}
