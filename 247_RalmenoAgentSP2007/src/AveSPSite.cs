/*
 * Represents one SharePoint site collection during backup or restore and carries the lookup tables
 * that work on its webs, lists, items and workflows shares. These tables include maps from old to
 * new ids for webs, lists and workflow templates, workflow maps kept in both directions,
 * navigation caches, and task and history list id lists. The private constructor creates every
 * dictionary empty. The public constructor chains to it, then records the site id and URL, the
 * streams, the restore options and a new members collection. NewSPSite builds a site wrapper
 * without streams.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Ralmeno.Common;
using System.Xml;
using System.Collections;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Administration;



namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 110215 $")]
    public partial class AveSPSite : AveSPObject, IDisposable
    {
        /// <summary>
        /// Plain holder for site settings and owner, secondary contact and portal details. Every
        /// field is public except the XmlDocument.
        /// </summary>
        private sealed class SiteInfo
        {
            public string Url;
            public string Title;
            public string Description;
            public uint LCID;
            public string WebTemplate;

            public string OwnerLogin;
            public string OwnerName;
            public string OwnerEmail;

            public string SecondaryContactLogin;
            public string SecondaryContactName;
            public string SecondaryContactEmail;

            public string PortalUrl;
            public string PortalName;

            private XmlDocument xdoc;
        }


        #region Properties

        /// <summary>
        /// The three navigation dictionaries are keyed by Guid, hold strings, and start empty.
        /// </summary>
        private Dictionary<Guid, String> mNavNodesCache;
        public Dictionary<Guid, string> NavNodesCache
        {
            get { return mNavNodesCache; }
        }

        private Dictionary<Guid, string> mNavGlobalExclude;
        public Dictionary<Guid, string> NavGlobalExclude
        {
            get { return mNavGlobalExclude; }
        }

        private Dictionary<Guid, string> mNavCurrentExclude;
        public Dictionary<Guid, string> NavCurrentExclude
        {
            get { return mNavCurrentExclude; }
        }

        /// <summary>
        /// Maps a Guid from the backed-up site to its counterpart at restore, going by the name.
        /// Indexing a key that has not been added throws KeyNotFoundException, so lookups should
        /// use TryGetValue or ContainsKey.
        /// </summary>
        private Dictionary<Guid, Guid> mOldWebIdToNewWebId;
        public Dictionary<Guid, Guid> OldWebIdToNewWebId
        {
            get { return mOldWebIdToNewWebId; }
        }

        private Dictionary<Guid, Guid> mOldListIdToNewListId;
        public Dictionary<Guid, Guid> OldListIdToNewListId
        {
            get { return mOldListIdToNewListId; }
        }

        /// <summary>
        /// The key pairs an int with a list Guid and compares by value. The same int under two
        /// different list Guids therefore makes two separate entries.
        /// </summary>
        private Dictionary<KeyValuePair<int, Guid>, Guid> mItemIdToListId = null;
        public Dictionary<KeyValuePair<int, Guid>, Guid> ItemIdToListId
        {
            get { return mItemIdToListId; }
        }

        private Dictionary<Guid, Guid> mOldWorkflowTIdToNewWorkflowTId = null;
        public Dictionary<Guid, Guid> OldWorkflowTIdToNewWorkflowTId
        {
            get { return mOldWorkflowTIdToNewWorkflowTId; }
        }

        private Dictionary<Guid, Guid> mWorkflowIdAndListId = null;
        public Dictionary<Guid, Guid> WorkflowIdAndListId
        {
            get { return mWorkflowIdAndListId; }
        }

        /// <summary>
        /// Nested map from a Guid to an inner Guid-to-Guid dictionary. The inner dictionary has to
        /// be created before anything is added under a new outer key.
        /// </summary>
        private Dictionary<Guid, Dictionary<Guid, Guid>> mWorkflowInstanceIdToTaskItemGuid = null;
        public Dictionary<Guid, Dictionary<Guid, Guid>> WorkflowInstanceIdToTaskItemGuid
        {
            get { return mWorkflowInstanceIdToTaskItemGuid; }
        }

        /// <summary>
        /// Initialized at its declaration rather than in a constructor. ArrayList stores untyped
        /// objects, so readers must cast each element back to its type.
        /// </summary>
        private ArrayList mTaskListId = new ArrayList();
        public ArrayList TaskListId
        {
            get { return mTaskListId; }
        }

        private ArrayList mAdminTaskListId = new ArrayList();

        private ArrayList mHistoryListId = new ArrayList();
        public ArrayList HistoryListId
        {
            get { return mHistoryListId; }
        }
        /// <summary>
        /// Exposes a field declared further down that the private constructor fills with an empty
        /// dictionary.
        /// </summary>
        public Dictionary<Guid, Guid> OldWorkflowIdToOldTaskListIdDic
        {
            get { return mOldWorkflowIdToOldTaskListIdDic; }
        }
        #endregion

        private static EvtaBex mLog = EvtaBex.GetLogger("AveBackup", "Site");

        private SPSite mSite;

        private Guid mSiteId;
        /// <summary>
        /// Captured from mSite.Url at construction and returned as FullPath, so it does not follow
        /// later changes to the site URL.
        /// </summary>
        private string mSiteUrl;

        public BackupStream Sender { get { return mSender; } }
        public RestoreStream Receiver { get { return mReceiver; } }

        AveSPMembers mSPMembers;
        public AveSPMembers SPMembers
        {
            get { return mSPMembers; }
        }

        private AveSqlConnection mConn;
        public AveSqlConnection Connection { get { return mConn; } }

        private string mJobDir;

        /// <summary>
        /// Stays null unless supplied to the public constructor. NewSPSite passes null for both
        /// streams.
        /// </summary>
        private BackupStream mSender = null;
        private RestoreStream mReceiver = null;

        Dictionary<Guid, Guid> mOldWorkflowIdToOldTaskListIdDic = null;
        Dictionary<Guid, Guid> mOWorkflowIdToNWorkflowIdDic = null;

        public Dictionary<Guid, Guid> OWorkflowIdToNWorkflowIdDic
        {
            get { return mOWorkflowIdToNWorkflowIdDic; }
        }
        /// <summary>
        /// Holds the reverse direction of mOWorkflowIdToNWorkflowIdDic. The two are separate
        /// objects, so each must be updated on its own to stay consistent.
        /// </summary>
        Dictionary<Guid, Guid> mNWorkflowIdToOWorkflowIdDic = null;

        public Dictionary<Guid, Guid> NWorkflowIdToOWorkflowIdDic
        {
            get { return mNWorkflowIdToOWorkflowIdDic; }
        }
        /// <summary>
        /// Two levels of Guid keys lead to a value pairing a Guid with an int.
        /// </summary>
        Dictionary<Guid, Dictionary<Guid, KeyValuePair<Guid, int>>> mOWorkflowIdToEventreceiverIdDic = null;
        /// <summary>
        /// Starts at 0, and neither constructor changes it.
        /// </summary>
        private int oldSiteUrlLength = 0;
        private Guid newHistListID = Guid.Empty;

        public Dictionary<Guid, Dictionary<Guid, KeyValuePair<Guid, int>>> OWorkflowIdToEventreceiverIdDic
        {
            get { return mOWorkflowIdToEventreceiverIdDic; }
        }

        public SPSite SPSite
        {
            get { return mSite; }
        }
        public Guid Id
        {
            get { return mSiteId; }
        }

        public override string FullPath
        {
            get { return mSiteUrl; }
        }

        /// <summary>
        /// Private, so it is reached only through the public constructor's chaining. It builds
        /// every lookup dictionary empty so their getters do not return null after construction.
        /// </summary>
        private AveSPSite()
        {
            mOldWorkflowIdToOldTaskListIdDic = new Dictionary<Guid, Guid>();
            mOWorkflowIdToNWorkflowIdDic = new Dictionary<Guid, Guid>();
            mNWorkflowIdToOWorkflowIdDic = new Dictionary<Guid, Guid>();
            mOWorkflowIdToEventreceiverIdDic = new Dictionary<Guid, Dictionary<Guid, KeyValuePair<Guid, int>>>();
            mSite = null;
            mNavNodesCache = new Dictionary<Guid, string>();
            mNavGlobalExclude = new Dictionary<Guid, string>();
            mNavCurrentExclude = new Dictionary<Guid, string>();
            mOldWebIdToNewWebId = new Dictionary<Guid, Guid>();
            mOldListIdToNewListId = new Dictionary<Guid, Guid>();
            mOldWorkflowTIdToNewWorkflowTId = new Dictionary<Guid, Guid>();
            mItemIdToListId = new Dictionary<KeyValuePair<int, Guid>, Guid>();
            mWorkflowInstanceIdToTaskItemGuid = new Dictionary<Guid, Dictionary<Guid, Guid>>();
            mWorkflowIdAndListId = new Dictionary<Guid, Guid>();

            IsSystemObject = true;
            // mBuffer is static in AveSPObject, so constructing any site replaces the one buffer
            // that all such objects share.
            mBuffer = new byte[BUFFER_SIZE];

            mDataSize = 0;
        }

        /// <summary>
        /// The base constructor runs first. mSite.ID is then read at once, so a null site throws
        /// NullReferenceException after the dictionaries exist but before the id, URL, streams or
        /// options are stored.
        /// </summary>
        public AveSPSite(SPSite site, AveRestoreOption opt, BackupStream sender, RestoreStream receiver)
            : this()
        {
            mSite = site;
            mSiteId = mSite.ID;
            mSiteUrl = mSite.Url;

            mSender = sender;
            mReceiver = receiver;

            mRestoreOption = opt;

            mSPMembers = new AveSPMembers();

            // Copies the current local time through its tick count, so ModifyTime is the moment of
            // construction.
            mModifyTime = new DateTime(DateTime.Now.Ticks);
        }

        public static AveSPSite NewSPSite(SPSite site, AveRestoreOption opt)
        {
            // Builds a site wrapper with no backup or restore stream, so Sender and Receiver
            // return null.
            return new AveSPSite(site, opt,null,null);
        }
    }
}
