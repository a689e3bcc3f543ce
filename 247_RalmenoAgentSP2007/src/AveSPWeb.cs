/*
 * Holds the state for backing up or restoring one SharePoint web within a site: the SPWeb, its id
 * and name, the parent site wrapper, the restore options and the SQL connection. It also keeps
 * caches for role definitions, web parts, content types and list fields. SiteId and SPMembers
 * forward to the parent site wrapper, so that wrapper must be non-null for them to work.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;
using Microsoft.SharePoint;
using Ralmeno.Common;
using System.Collections;
using System.Data.SqlClient;
using System.Security.Principal;
using Microsoft.SharePoint.Utilities;




namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// This class is used to backup/restore subWeb.
    /// </summary>
    [AveVersion("$Revision: 103707 $")]
    public partial class AveSPWeb:AveSPObject,IDisposable
    {
        /// <summary>
        /// Small value type holding a field's id, name and title, and it is the element type of
        /// mListFieldCache.
        /// </summary>
        private struct TempAveField
        {
            public Guid id;
            public string name;
            public string title;
        }

        /// <summary>
        /// Snapshot of web-level settings together with the web's old id. Every field is public
        /// except the XmlDocument.
        /// </summary>
        private sealed class WebInfo
        {
            public string Name;
            public string Title;
            public string Description;
            public uint LCID;
            public string WebTemplate;
            public bool HasUniqueRoleAssignments;
            public bool HasUniqueRoleDefinitions;
            public string Theme;
            public bool QuickLaunchEnabled;
            public bool UserSharedNav;
            public bool AllowUnsafeUpdate;

            public Guid OldWebId;

            private XmlDocument xdoc;
        }

        private static EvtaBex mLog = EvtaBex.GetLogger("AveBackup", "Web");

        private const int headerLength = 12;
        private string mName = null;

        private AveSPSite mAveSPSite = null;
        private SPWeb mWeb;
        private Guid mId;
        public Guid mScopeId;
        private AveSqlConnection mConn;
        private Hashtable mRoleDefs = null;
        /// <summary>
        /// The key pairs a Guid with a byte, so one Guid can map to several strings, one per byte
        /// value.
        /// </summary>
        private Dictionary<KeyValuePair<Guid, byte>, string> mWebPartCache;
        /// <summary>
        /// Created empty by the constructor and keyed by SPContentTypeId.
        /// </summary>
        private Dictionary<SPContentTypeId, Hashtable> mWebContentTypes;
        private WebInfo mWebInfo;
        private bool mDeleteDefaultList;

        public bool DeleteDefaultList
        {
            get { return mDeleteDefaultList; }
            set { mDeleteDefaultList = value; }
        }


        #region Constructor and Destructor
        /// <summary>
        /// Reads web.ID and web.Name straight away, so the web passed in must not be null.
        /// </summary>
        public AveSPWeb(SPWeb web, AveSPSite p, AveRestoreOption opt)
        {
            mWeb = web;
            mId = mWeb.ID;
            mName = mWeb.Name;
            mAveSPSite = p;
            IsSystemObject = true; //SPWeb always be the System Object
            mDataSize = 0;
            mRestoreOption = opt;
            mWebContentTypes = new Dictionary<SPContentTypeId, Hashtable>();
            if (mWeb != null)
                mModifyTime = mWeb.LastItemModifiedDate;
        }
        #endregion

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

        BackupStream mSender = null;
        RestoreStream mReceiver = null;

        public Guid Id
        {
            get { return mId; }
        }

        public AveSPSite AveSite
        {
            get { return mAveSPSite; }
        }

        /// <summary>
        /// Goes through the parent site wrapper to its SPSite, so it throws when the parent given
        /// to the constructor was null or holds no SPSite.
        /// </summary>
        public Guid SiteId
        {
            get { return mAveSPSite.SPSite.ID; }
        }

        public SPWeb SPWeb
        {
            get { return mWeb; }
        }

        /// <summary>
        /// Returns mSite, which starts null and is not set by the constructor. It is separate from
        /// the parent wrapper's SPSite used by SiteId.
        /// </summary>
        public SPSite SPSite
        {
            get { return mSite; }
        }

        SPSite mSite = null;

        /// <summary>
        /// Returns the parent site's member collection, so every web of one site shares the same
        /// instance.
        /// </summary>
        public AveSPMembers SPMembers { get { return mAveSPSite.SPMembers; } }

        string mScope;

        private XmlDocument mListFieldXml;
        private List<TempAveField> mListFieldCache;
        private string mXmlPrefix = null;
   }
}
