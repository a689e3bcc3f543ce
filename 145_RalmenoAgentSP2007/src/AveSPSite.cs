/*
 * Carries the state of one site collection during backup or restore: the SPSite with its id and
 * URL, the SQL connection, the sender and receiver streams, the job directory and the members
 * helper. Most of the class is mapping tables that translate source web, list, item, web part and
 * navigation identities to their destination counterparts. Other code reads these tables through
 * the public properties. mListMap, mWebAndLists, mWebIdAndLookupRelation, mUrlReplace and
 * mFBALookup are created with the object; most other collections stay null until assigned.
 * mMySiteColleague, mUserProfileGuid and mMySite are static and shared by every AveSPSite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Permissions;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Data.SqlClient;
using DocAve.DataTransfer;
using DocAve.DataTransfer.SqlStream;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;
using System.Xml;
using System.Xml.XPath;
using Microsoft.SharePoint.WebPartPages;
using System.Runtime.InteropServices;
using Microsoft.SharePoint.Workflow;

using Microsoft.SharePoint.Publishing;
using Microsoft.SharePoint.Publishing.Internal;
using Microsoft.SharePoint.Publishing.WebControls;

using Microsoft.Win32;
using Ralmeno.Replicator;
using Ralmeno.Common;
using Ralmeno.Common.SQLCompression;

namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 123285 $")]
    public class AveSPSite : AveSPObject, IDisposable
    {
        private static EvtaBex mLog;
        /// <summary>
        /// Public lock and access flags, read and written directly by callers. All start false.
        /// </summary>
        public bool mIsWriteLock;
        public bool mIsReadOnly;
        public bool mIsStopByLock;
        public bool mIsNoAccess;
        SPSite mSite;
        Guid mSiteId;
        /// <summary>
        /// Held separately from FullPath, which reads SPSite.Url live, so the two can differ.
        /// </summary>
        string mSiteUrl;
        AveSPMembers mSPMembers;
        AveSqlConnection mConn;
        string mJobDir;
        /// <summary>
        /// Static, so one My Site helper is shared by every AveSPSite instance.
        /// </summary>
        static AveSPMySite mMySite;
        SiteInfo siteInfo;

        public ArrayList mArrForKpiRestore;


        private BackupStream mSender;
        private RestoreStream mReceiver;
        public Hashtable mUserNameAndIdHT;
        private string mUserProfileTempPath;
        /// <summary>
        /// Cache the navigation nodes title, in order to restore the navigation nodes whose title is variable
        /// </summary>
        private Dictionary<Guid, string> mNavNodesCache;

        public List<int> NoneActiveUser;

        public Hashtable DeletedUser;                                                                    
       
        private Dictionary<Guid, string> mNavGlobalExclude;
        private Dictionary<Guid, string> mNavCurrentExclude;


        /// <summary>
        /// Created with the object, unlike most maps here, so entries can be added without a null
        /// check.
        /// </summary>
        public Hashtable mWebIdAndLookupRelation = new Hashtable();
        /// <summary>
        /// The hashtable key is the source list url, its value is the destination list url
        /// The hashtable instance variable has not been initialized, if the restore level is site level.
        /// </summary>
        public Hashtable mListMap = new Hashtable();
        /// <summary>
        /// Also created with the object, so it is never null unless reassigned.
        /// </summary>
        public Hashtable mWebAndLists = new Hashtable();
        /// <summary>
        /// Typed as object and starting null, so a reader must cast it to whatever type was stored.
        /// </summary>
        public object mScopes = null;

        private Hashtable quickLanchHT;

        /// <summary>
        /// Maps a source web Guid to a destination web Guid. OldWebIdToNewWebId returns this same
        /// instance, so callers can change it in place.
        /// </summary>
        private Dictionary<Guid, Guid> mOldWebIdToNewWebId;
        private Dictionary<Guid, Guid> mOldListIdToNewListId;
        /// <summary>
        /// An int item id repeats across lists, so the key pairs it with a Guid. KeyValuePair
        /// equality compares both parts, so (5, A) and (5, B) are distinct keys.
        /// </summary>
        private Dictionary<KeyValuePair<int, Guid>, Guid> mItemIdToListId;
        private XmlDocument mSourceWebStructureDoc;
        private XmlDocument mDestinationWebStructureDoc;
        public Dictionary<Guid, Hashtable> mCachedWebMetaInfo;

        /// <summary>
        /// Starts null. WebPartIdDic below stores one such byte-to-string map per Guid.
        /// </summary>
        public Dictionary<byte, string> mWebPartIdDirname = null;
        /// <summary>
        /// Starts null and is exposed through WebPartIdDic with both get and set, so callers may
        /// replace the whole dictionary.
        /// </summary>
        private Dictionary<Guid,Dictionary<byte, string>> mWebPartIdDic=null;
        public Dictionary<Guid,Dictionary<byte, string>> WebPartIdDic
        {
            get { return mWebPartIdDic; }
            set { mWebPartIdDic = value; }
        }

        /// <summary>
        /// The jobdir of this site during the backup process
        /// </summary>
        public string JobDir
        {
            get { return mJobDir; }
        }


        /// <summary>
        /// sharepointwebpartID: recoveryId
        /// </summary>
        private Dictionary<string, Guid> mWebPartGuidPair;
        private Hashtable mSourceToDestWebPart;
        private Hashtable mDocWithWebPart;


        /// <summary>
        /// Exposed through TaskListId; the history list ids below are exposed through
        /// HistoryListId, and the admin task ids have no property.
        /// </summary>
        private ArrayList mTaskListId;
        private ArrayList mAdminTaskListId;
        private ArrayList mHistoryListId;
        private static Dictionary<string, ArrayList> mMySiteColleague;
        private static Guid mUserProfileGuid;

        /// <summary>
        /// Static, so setting it through any AveSPSite changes the value seen by all of them.
        /// </summary>
        public static Guid UserProfileGuid
        {
            get { return mUserProfileGuid; }
            set { mUserProfileGuid = value; }
        }
        
        public Hashtable DocWithWebPart
        {
            get { return mDocWithWebPart; }
        }
        public Hashtable SourceToDestWebPart
        {
            get { return mSourceToDestWebPart; }
        }
        public Dictionary<string, Guid> WebPartGuidPair
        {
            get { return mWebPartGuidPair; }
            set { mWebPartGuidPair = value; }
        }

        public ArrayList TaskListId
        {
            get
            {
                return mTaskListId;
            }

        }

        public ArrayList HistoryListId
        {
            get { return mHistoryListId; }
        }

        /// <summary>
        /// Private record of site collection metadata, such as URLs, title, locale, template, owner
        /// and secondary contact, portal and My Site XML. Its own mSite and xdoc fields are
        /// separate from the outer class's fields.
        /// </summary>
        private sealed class SiteInfo
        {
            public string Url;
            public string WebAppUrl;
            public string Title;
            public string Description;
            /// <summary>
            /// Locale id, kept unsigned like SrcLanguageId and DesLanguageId below.
            /// </summary>
            public uint LCID;
            public string WebTemplate;
            public string WebTemplateAlternative;
            public string OwnerLogin;
            public string OwnerName;
            public string OwnerEmail;
            public string SecondaryContactLogin;
            public string SecondaryContactName;
            public string SecondaryContactEmail;
            public string PortalUrl;
            public string PortalName;

            SPSite mSite;
            public string MySiteProfileXml;
            public string MySiteColleaguesXml;
            public string MySiteMembershipsXml;
            public string MySiteQuickLinksXml;
            public int UserProfileCount;
            public string ServerRelativeUrl;

            XmlDocument xdoc;

        }
        private int oldSiteUrlLength;//Needed for same name site's restore at site level.
        private Guid newHistListID;
        private int beginSiteLength;
        private int endSiteLength;
        /// <summary>
        /// Source and destination language ids, kept side by side so the two locales can be
        /// compared.
        /// </summary>
        public uint SrcLanguageId;
        public uint DesLanguageId;
        
        /// <summary>
        /// Starts null; nothing shown here creates the list.
        /// </summary>
        public List<Guid> ScopeIdsProcessed;

        /// <summary>
        /// Returns the live dictionary, not a copy; the same holds for the other dictionary
        /// properties below.
        /// </summary>
        public Dictionary<Guid, Guid> OldWebIdToNewWebId
        {
            get { return mOldWebIdToNewWebId; }
        }

        public Dictionary<Guid, Guid> OldListIdToNewListId
        {
            get { return mOldListIdToNewListId; }
        }

        public Dictionary<KeyValuePair<int, Guid>, Guid> ItemIdToListId
        {
            get { return mItemIdToListId; }
        }

        public Dictionary<Guid, string> NavNodesCache
        {
            get { return mNavNodesCache; }
        }

        public Dictionary<Guid, string> NavGlobalExclude
        {
            get { return mNavGlobalExclude; }
        }

        public Dictionary<Guid, string> NavCurrentExclude
        {
            get { return mNavCurrentExclude; }
        }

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

        public AveSPMembers SPMembers
        {
            get { return this.mSPMembers; }
        }
        public Guid Id
        {
            get { return this.mSiteId; }
        }

        public SPSite SPSite
        {
            get { return this.mSite; }
        }

        /// <summary>
        /// Backed by mNewHistListIdAndColName, declared in the node-restore region below, which
        /// starts null.
        /// </summary>
        public Dictionary<Guid, Hashtable> NewHistListIdAndColName
        {
            get { return this.mNewHistListIdAndColName; }
        }

        public ArrayList NameList
        {
            get { return this.mNameList; }
        }

        public bool IsExistPublishing
        {
            get{ return this.mIsExistPublishing; }  
        }

        /// <summary>
        /// Reads SPSite.Url on each call, so it throws if mSite is null.
        /// </summary>
        public override string FullPath
        {
            get { return this.SPSite.Url; }
        }

        public string mServerRelativeUrl;
        /// <summary>
        /// These three URLs start null, so code that compares or concatenates them must allow for
        /// that.
        /// </summary>
        public string mSourceUrl = null;
        public string mSourceWebAppUrl = null;
        public string mDesWebAppUrl = null;
        /// <summary>
        /// Created eagerly, so the URL replacement and FBA lookup helpers exist for every instance.
        /// </summary>
        public UrlReplace mUrlReplace = new UrlReplace();
        public FBALookup mFBALookup = new FBALookup();
        public bool mIsSiteCollectionPublishFeaturActived = false;
        public bool mIsFirstTimeActiveFeature = false;
        /// <summary>
        /// Null means no template has been specified for the site.
        /// </summary>
        public string SpecifySiteTemplate = null;

        #region Needed for Node restore
        public bool mNavigationHasChild = false;
        public bool webNavNodeBack = false;

        Dictionary<Guid, Hashtable> mNewHistListIdAndColName;
        ArrayList mNameList;
        /// <summary>
        /// Starts false, while mNameList stays null until it is filled.
        /// </summary>
        bool isIniNameList = false;
        private bool mIsExistPublishing;
        private bool isNeedRestoreMysiteUserProfile;
        #endregion

        /// <summary>
        /// Its body is empty, so calling Dispose releases none of mSite, mConn, mSender or
        /// mReceiver.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
