/*
 * Base source item that describes one backed-up entry by its directory and leaf name, row id, UI
 * version, level and scope id. It links to its source list and parent folder and gives a read-only
 * view of its fields.
 */
using System;
using Ralmeno.Common;

namespace Ralmeno.NA2007
{
    [AveVersion("$Revision: 103708 $")]
    public class AveNASourceItem : AveNaObject
    {
        static EvtaBex mLog;
        protected string mLeafName;
        protected string mDirName;
        public AveSourceList mList;
        public AveSourceFolder mParent;
        public int mRowId;
        public int mUIVersion;
        public byte mLevel;
        public Guid mScopeId;
        protected AveSourceFieldCollection mFields;
        protected Guid mSiteId;

        public AveSourceFieldCollection Fields
        {
            get { return mFields; }
        }

        public Guid SiteId
        {
            get { return mSiteId; }
        }

        public string LeafName
        {
            get { return mLeafName; }
        }

        /// <summary>
        /// Joins directory and leaf name, skipping the extra slash at the root: "/sites/a/Docs"
        /// with "x.doc" gives "/sites/a/Docs/x.doc", and "/" with "x.doc" gives "/x.doc".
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
    }
}
