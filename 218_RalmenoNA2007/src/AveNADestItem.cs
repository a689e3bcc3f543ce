using System;
using System.Collections;
using System.Data.SqlClient;

using Microsoft.SharePoint;
using Ralmeno.Common;
using Microsoft.SharePoint.Meetings;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.Utilities;


namespace Ralmeno.NA2007
{
    [AveVersion("$Revision: 103708 $")]    
    public class AveNADestItem : AveNaObject
    {
        /// <summary>
        /// These three item-type codes must stay distinct.
        /// </summary>
        public const int ITEM_TYPE_LIST_ITEM = 1;
        public const int ITEM_TYPE_DOCUMENT = 2;
        public const int ITEM_TYPE_FOLDER = 3;

        protected static EvtaBex mLog;
        //mId in AveNaObject inherit class is the old ID in previous version
        //they use MetaDataId and map to current ItemId as the field of action log
        //but when I want to map value between the destination list items,
        //I always need the old ID to tell where the Fields come from,
        //so I use the mId as ItemId(Backup datbase ItemId, which is the current id)
        protected string mLeafName;
        protected string mDirName;
        protected int mRowId;
        protected int mUIVersion;
        /// <summary>
        /// The level is held as an int here, while AveNASourceItem keeps it as a byte.
        /// </summary>
        protected int mLevel;
        protected SPListItem mListItem;


        protected AveDestFolder mParent;
        protected Guid mSiteId;

        //soure item's infomation, content read from backup db,
        //also have some field type refactoring operations here
        protected AveNASourceItem mSourceItem;

        protected Hashtable mData;

        protected string mReportTemplateName;
        protected Guid  mReportTemplateId;

        protected SPContentType mContentType;

        /// <summary>
        /// Both fields are static, so a time set by one item is seen by every item in the process.
        /// Once mTimeSet is true, it stays true unless reset.
        /// </summary>
        protected static DateTime mItemModifiedTime;
        protected static bool mTimeSet = false;

        public AveContentTypeCollection mContentTypes;
        public AveFieldCollection mFields;
        public AveXmlFieldCollection mXmlFields;

        public bool mIsFolder;
        protected bool mIsCurrentVersion;
        protected bool mIsCurrent;

        public string Name
        {
            get { return mLeafName; }
        }

        public SPListItem ListItem 
        {
            get { return mListItem; }
        }

        /// <summary>
        /// This joins with a single slash. For example, dir "/" gives "/leaf", and dir "/a" gives
        /// "/a/leaf".
        /// </summary>
        public override string ServerRelativeUrl
        {
            get
            {
                string serverRelativeUrl = mDirName;
                if (mDirName != "/")
                {
                    serverRelativeUrl = mDirName + "/";
                }
                return serverRelativeUrl + mLeafName;
            }
        }

        public Guid SiteId
        {
            get { return mSiteId; }
        }

        /// <summary>
        /// These two per-instance fields are a pair; assign them together so the bytes always
        /// belong to the cached id.
        /// </summary>
        Microsoft.SharePoint.SPContentTypeId ConvertCacheId;
        byte[] ConvertCacheBytes;

        int eventUID;

        /// <summary>
        /// This static array is shared by all items, so changing an element affects every instance.
        /// </summary>
        static string[] mUserIdNames = { "Editor", "Author"};
    }
}
