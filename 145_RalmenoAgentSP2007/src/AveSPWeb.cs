/*
 * Carries the state of one web during backup or restore: the SPWeb and its SPSite, the owning
 * AveSPSite, the SQL connection, the sender and receiver streams and the members helper. Many
 * fields cache per-web lookups: role definitions, content types keyed by SPContentTypeId, web part
 * locations, lookup columns and relations, navigation exclusions, and feature lists at site and
 * web scope. SiteId is read from the owning AveSPSite, so mAveSPSite must be set first. mName is
 * static, so Name gives the same value on every AveSPWeb.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Security.Principal;
using System.DirectoryServices;
using System.Xml;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Publishing;
using Microsoft.SharePoint.Publishing.Internal;
using Microsoft.SharePoint.Publishing.WebControls;
using Microsoft.SharePoint.Utilities;

using Microsoft.Win32;

using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Store one web and save function in the object of SPWeb
    /// </summary>
    [AveVersion("$Revision: 122864 $")]
    public class AveSPWeb : AveSPObject, IDisposable
    {
        #region Fields
        private const int headerLength = 12;
        private static EvtaBex mLog;
        public AveSPNavigation mNavigation;
        /// <summary>
        /// Private value type, so a copy taken out of a collection can be changed without touching
        /// the stored element.
        /// </summary>
        private struct ReusableContentStruct
        {
            public string ntext6;
            public int id;
            public int rowOrdinal;
            public int level;
            public int version;
        }
        public AveSPSite mAveSPSite;
        AveSPMembers mSPMembers;
        SPWeb mWeb;
        private WebInfo mWebInfo = null;
        Guid mId;
        /// <summary>
        /// Static although the class is per web. The last value assigned is seen through Name on
        /// every instance.
        /// </summary>
        static string mName;
        public Guid mScopeId;
        AveSqlConnection mConn;
        public bool IsProperty;
        Hashtable mRoleDefs;
        Hashtable mRoleDestRoleidAndTitle;
        Hashtable mNavPagesExclude;
        /// <summary>
        /// Default to disabled with no email until assigned.
        /// </summary>
        bool mRequestAccessEnabled = false;
        string mRequestAccessEmail = null;

        /// <summary>
        /// The key pairs a Guid with a byte. KeyValuePair equality compares both parts, so the same
        /// Guid with different bytes yields separate entries.
        /// </summary>
        Dictionary<KeyValuePair<Guid, byte>, string> mWebPartCache;
        /// <summary>
        /// Maps a Guid to a pair of Guids.
        /// </summary>
        Dictionary<Guid, KeyValuePair<Guid, Guid>> mWebPartList;

        /// <summary>
        /// Keyed by SPContentTypeId, which compares by id value, so equal ids found separately hit
        /// the same entry.
        /// </summary>
        Dictionary<SPContentTypeId, Hashtable> mWebContentTypes;
        /// <summary>
        /// Public and starts null; it is filled, if at all, by other code.
        /// </summary>
        public Hashtable ReusableContentHT = null;
        ArrayList mLookupLists;
        public string SpecifyWebTemplate = null;
        private AveWorkflowAssociation mAveWorkflowAssociation;
        public AveWorkflowAssociation MAveWorkflowAssociation
        {
            get { return this.mAveWorkflowAssociation; }
            set { this.mAveWorkflowAssociation = value; }
        }
        /// <summary>
        /// One XmlDocument per Guid, public with no initializer, so it is null until assigned.
        /// </summary>
        public Dictionary<Guid, XmlDocument> mLookupRelation;
        private Dictionary<Guid, Hashtable> mWebLookUpColumns;

        public Dictionary<Guid, Hashtable> WebLookUpColumns
        {
            get { return this.mWebLookUpColumns; }
            set { this.mWebLookUpColumns = value; }
        }
        public string mSourceWebTemplate = null;

        private BackupStream mSender;
        private RestoreStream mReceiver;
        private SPSite mSite;

        /// <summary>
        /// Defaults to false; it is exposed with get and set through DeleteDefaultList.
        /// </summary>
        private bool mDeleteDefaultList;

        public bool DeleteDefaultList
        {
            get { return this.mDeleteDefaultList; }
            set { this.mDeleteDefaultList = value; }
        }

        /// <summary>
        /// Hold the master page and custom master page URLs; both start null.
        /// </summary>
        string _masterUrl;
        string _customMasterUrl;
        #endregion

        #region Properties
        public BackupStream Sender
        {
            get
            {
                return this.mSender;
            }
        }
        public RestoreStream Receiver
        {
            get { return this.mReceiver; }
        }

        public AveSqlConnection Connection
        {
            get { return this.mConn; }
        }
        public Guid Id
        {
            get { return this.mId; }
        }

        public AveSPSite AveSite
        {
            get
            {
                return this.mAveSPSite;
            }
        }

        public Guid SiteId
        {
            get
            {
                // Delegates to the owning AveSPSite, so it throws a NullReferenceException when
                // mAveSPSite is null.
                return this.AveSite.Id;
            }
        }

        public string Name
        {
            // Returns the static mName, the same value for every instance.
            get { return mName; }
        }
        public SPWeb SPWeb
        {
            get { return mWeb; }
        }
        public SPSite SPSite
        {
            get { return this.mSite; }
        }
        public AveSPMembers SPMembers
        {
            get { return this.mSPMembers; }
        }
        #endregion

        /// <summary>
        /// Starts as an empty string rather than null, so string operations on it do not need a
        /// null check.
        /// </summary>
        private string mScope = "";
        private Hashtable mSourceToDestWebHt;
        private Hashtable mParentWebsHT;

        private Hashtable mKeepUrlHT;

        /// <summary>
        /// Reads mWeb.Url live, so it throws if mWeb has not been assigned.
        /// </summary>
        public override string FullPath
        {
            get { return mWeb.Url; }
        }


        private bool mTempMasterUrl;
        private bool mTempCustomUrl;

        List<Guid> mSiteScopeFeatureList;
        List<Guid> mWebScopeFeatureList;

        /// <summary>
        /// Source language id of this web; private, with no property exposing it.
        /// </summary>
        private uint WebSrcLanguageId;
        public Guid mSourceWebId;

        private XmlDocument mListFieldXml;
        private string mXmlPrefix;

        /// <summary>
        /// Compact id, name and title triple cached in mListFieldCache. As a struct it is copied on
        /// assignment.
        /// </summary>
        private struct TempAveField {
            public Guid id;
            public string name;
            public string title;
        }
        private List<TempAveField> mListFieldCache;

        /// <summary>
        /// Private record of web metadata: name, title, description, locale, template, inheritance
        /// flags, theme, navigation settings and the source web id in OldWebId.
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

            XmlDocument xdoc;
        }
    }
}
