/*
 * Holds the state for one web during backup or restore: the SPWeb and SPSite, its Guid and name,
 * the SQL connection, the backup and restore streams, the owning AveSPSite, and caches for web
 * parts, content types, lookup columns, features and list fields. Properties hand out these
 * objects directly. SPMembers and SiteId reach the site through two different references:
 * mAveSPSite and the inherited mParent. WebInfo is a nested data holder for the web's settings.
 */
using System;
using System.Xml;
using System.Collections;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Navigation;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Publishing;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebPartPages;
using Microsoft.SharePoint.Security;


using Ralmeno.Common;
using Ralmeno.AVE;
using Ralmeno.Util;
using Ralmeno.AveConcurrentQueue;
using Ralmeno.DOCAVE;
using System.Collections.Generic;
using Ralmeno.SharePoint.ExternalModule;
using Ralmeno.Convert;

using Ralmeno.DataTransfer.Common;
using Ralmeno.AgentSP2007.WrapperHelperClass;
using Ralmeno.Object.Constant;
using Ralmeno.DocAve.FrameBasedAgent;

namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 124779 $")]
    public partial class AveSPWeb : AveSPObject, IDisposable
    {
        #region filed and properties

        const int headerLength = 12;
        static EvtaBex mLog;
        SPWeb mWeb;

        Guid mId;

        #region web state
        string mName;
        AveSqlConnection mConn;
        SPSite mSite;
        string mScope;
        Hashtable mRoleDefs = null;
        public Hashtable mNavPagesExclude;

        /// <summary>
        /// Keyed by a pair of a Guid and a byte, so two keys match only when both parts are equal.
        /// </summary>
        Dictionary<KeyValuePair<Guid, byte>, string> mWebPartCache;

        Dictionary<string, KeyValuePair<Guid, Guid>> mWebPartList;
        Dictionary<SPContentTypeId, Hashtable> mWebContentTypes;
        BackupStream mSender = null;
        RestoreStream mReceiver = null;
        public AveSPSite mAveSPSite;
        public Guid mScopeId;
        public Hashtable mUserNameAndIdHT;
        public Hashtable mListMap;
        public Hashtable ReusableContentHT;
        public Dictionary<Guid, XmlDocument> mLookupRelation;
        WebEventReceiverCache mWebEventReceiver;
        public string mSourceWebTemplate;
        public WebInfo mWebInfo;
        public AveSPNavigation Navigation;
        string _masterUrl;
        string _customMasterUrl;

        AveWorkflowAssociation mAveWorkflowAssociation;
        /// <summary>
        /// A read-write property over mAveWorkflowAssociation, so callers can replace the stored
        /// association object.
        /// </summary>
        public AveWorkflowAssociation MAveWorkflowAssociation
        {
            get { return mAveWorkflowAssociation; }
            set { mAveWorkflowAssociation = value; }
        }
        #region Replicator support
        Dictionary<Guid, Hashtable> mWebLookUpColumns;
        /// <summary>
        /// Also settable; the getter returns the same dictionary object, so callers that add
        /// entries change the copy stored here.
        /// </summary>
        public Dictionary<Guid, Hashtable> WebLookUpColumns
        {
            get { return mWebLookUpColumns; }
            set { mWebLookUpColumns = value; }
        }
        Hashtable mParentWebsHT;
        Hashtable mKeepUrlHT;

        public Hashtable ParentWebsHT
        {
            get { return mParentWebsHT; }
        }
        #endregion

        bool mTempMasterUrl;
        bool mTempCustomUrl;
        public SPList CurrentRestoreList;
        public SPListItem CurrentRestoreItem;

        uint m_WebSrcLanguageId;
        public uint WebSrcLanguageId
        {
            get { return m_WebSrcLanguageId; }
        }

        List<Guid> mSiteScopeFeatureList;
        List<Guid> mWebScopeFeatureList;

        XmlDocument mListFieldXml;
        string mXmlPrefix;

        /// <summary>
        /// This is a struct, so each element read from mListFieldCache is a copy; changing its
        /// fields does not change the stored entry unless the whole value is written back.
        /// </summary>
        struct TempAveField
        {
            public Guid Id;
            public string Name;
            public string Title;
        }

        List<TempAveField> mListFieldCache;

        static LogInfo mFirstLogInfo;
        static LogInfo mSecondLogInfo;
        #endregion
        #endregion
        #region web info

        /// <summary>
        /// A public sealed data holder with public fields only, such as the unsigned LCID and the
        /// role-assignment and navigation flags.
        /// </summary>
        public sealed class WebInfo
        {
            #region fields

            public string Name;
            public string Title;
            public string Description;
            public UInt32 LCID;
            public string WebTemplate;

            public Boolean HasUniqueRoleAssignments;
            public Boolean HasUniqueRoleDefinitions;
            public String Theme;
            public Boolean QuickLaunchEnabled;
            public Boolean UserSharedNav;
            public Boolean AllowUnsafeUpdate;

            #endregion


            #region cross site navigation
            public Guid OldWebId;
            public string AnonymousState;

            public bool SourceIsWss;

            #endregion

            #region Private Fields
            private XmlDocument xdoc = null;
            #endregion
        }

        public System.Guid Id
        {
            get { return mId; }
        }

        public AveSPSite AveSite
        {
            get { return this.mAveSPSite; }
        }

        /// <summary>
        /// Casts the inherited mParent to AveSPSite on every read. If mParent is null this throws
        /// NullReferenceException, and if it is another type it throws InvalidCastException.
        /// </summary>
        public Guid SiteId
        {
            get { return ((AveSPSite) this.mParent).Id; }
        }

        public string Name
        {
            get { return mName; }
        }

        public SPWeb SPWeb
        {
            get { return mWeb; }
        }

        public SPSite SPSite
        {
            get { return mSite; }
        }

        public BackupStream Sender
        {
            get { return mSender; }
        }

        public RestoreStream Receiver
        {
            get { return mReceiver; }
        }

        public AveSqlConnection Connection
        {
            get { return mConn; }
        }

        /// <summary>
        /// Forwards to the owning site's members helper, so mAveSPSite must be set before this is
        /// read.
        /// </summary>
        public AveSPMembers SPMembers
        {
            get { return mAveSPSite.SPMembers; }
        }

        #region Special

        /// <summary>
        /// Joins the site URL with the result of the CleanUrl call on mWeb, so mWeb must be
        /// non-null; no separator is inserted between the two parts.
        /// </summary>
        public override string FullPath
        {
            get
            {
                return mWeb.Site.Url + mWeb.CleanUrl();
            }
        }

        #endregion
        #endregion
    }
}
