/*
 * Declares data shapes for moving Exchange public folders: folders, items, attachments and
 * permission entries. It covers both the WebDAV route (WebDAVCall, ExchangeFolder, ExchangeItem)
 * and the Exchange Web Services route (WebServiceCall, ExchangeFolder2010, ExchangeItem2010). Most
 * types only declare fields and get-only or get/set properties with no logic. CompareDiscussion
 * orders items by the length of their thread index. ExchangeACL keeps bitmask constants for
 * Outlook folder rights and for Exchange folder and message rights.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Ralmeno.Common;
using System.Net;
using System.IO;
using System.Web;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using RalmeNo.PFMigrator2010.ProxyHelpers.EWS;

using System.Security.Principal;
using System.Xml.Serialization;



namespace RalmeNo.PFMigrator2010
{
    #region SPP

    /// <summary>
    /// A property held as three strings, so any typed value must be parsed by the caller;
    /// ExchangeItem2010 keeps these in string-keyed sorted lists.
    /// </summary>
    [AveVersionAttribute("$Revision: 109377 $")]
    public struct Property
    {
        public string Name;
        public string Type;
        public string Value;
    }

    /// <summary>
    /// Keeps credentials and connection flags for the WebDAV route; every flag is a plain field,
    /// false unless set.
    /// </summary>
    public class WebDAVCall
    {
        protected string strUserName;
        protected string strPassword;
        protected string strDomain;
        #region XML Header Command Strings
        private List<string> nameList;
        private List<string> typeList;
        #endregion

        #region Safe function calling



        #region variables

        private System.Net.CookieCollection mCookies;
        private bool mIsFBA;
        private bool mIsExchange2007;
        private bool mIsExchange2003;
        private bool mByPassProxy = false;
        private bool mByPassProxyForCookies = false;
        private bool mFoundWay = false;
        public string mRootDir;
        /// <summary>
        /// Public per-instance defaults: timedOut starts at 60000 and reconnectTimes at 3, and
        /// callers can overwrite either.
        /// </summary>
        public int timedOut = 60000;
        public int reconnectTimes = 3;
        /// <summary>
        /// One static logger shared by every WebDAVCall instance.
        /// </summary>
        private static EvtaBex mLog = new EvtaBex("WebDAVCall");
        #endregion
        #endregion Safe function calling
    }

    /// <summary>
    /// Credential and binding holder for the Web Services route; a static field can hold a single
    /// shared instance.
    /// </summary>
    public class WebServiceCall
    {
        protected string mUserName;
        protected string mPassword;
        protected string mDomain;
        protected string mEmailAddress;
        private static WebServiceCall mWebService;
        private bool mIsFBA;
        /// <summary>
        /// These version flags are static, so a value set through one instance is seen by every
        /// WebServiceCall.
        /// </summary>
        private static bool mIsExchange2007;
        private static bool mIsExchange2010;
        /// <summary>
        /// Public binding field, so other classes can use the service proxy directly.
        /// </summary>
        public ExchangeServiceBinding mExchangeService;
        private static EvtaBex mLog;

        /// <summary>
        /// EmailAddress is the only property here with a setter; the others are read-only from
        /// outside.
        /// </summary>
        public string EmailAddress { get; set; }
        public string UserName { get; }
        public string Password { get; }
        public string Domain { get; }
        public string Url { get; }
    }

    [AveVersionAttribute("$Revision: 115144 $")]
    public class ExchangeFolder
    {
        protected WebDAVCall m_WebDAVCall;
        public string Url;
        public string PermanentUrl;
        public string Name;
        public string Path;
        public string Type;
        public bool HasSubs;
        public bool HasSubItems;
        public string GUIType;
        public bool IsEmailEnabled;
        private static EvtaBex mLog = new EvtaBex("ExchangeFolder");
    }

    [AveVersionAttribute("$Revision: 111826 $")]
    public class ItemAttachment
    {
        /// <summary>
        /// attachmentType is an unsigned 64-bit value, and url and permanenturl are kept as
        /// separate strings.
        /// </summary>
        public bool isHidden;
        public ulong attachmentType;
        public string name;
        public string url;
        public string permanenturl;
    }

    /// <summary>
    /// Item record for the WebDAV route; Size is a 32-bit int, and LastModified is kept as text,
    /// not as a date.
    /// </summary>
    public class ExchangeItem
    {
        protected WebDAVCall m_WebDAVCall;
        public string Url;
        public string PermanentUrl;
        public string Name;
        public string Path;
        public string Type;
        public bool HasAttachment;
        public string GUIType;
        public string Subject;
        public string ExchangeID;
        public string OutlookMessageClass;
        public string ThreadIndex;
        public int Size;
        public string MessageType;
        public string LastModified;
        public bool Hidden;
    }

    /// <summary>
    /// Members take the values 0 through 7 in the order listed, so reordering them changes any
    /// stored numeric value.
    /// </summary>
    public enum ExchangeItemOutlookTypes { post, note, document, appointment, contact, task, activity, stickynote };

    public class ExchangeItem2010
    {
        private string mDisplayName;
        private string mItemId;
        private string mItemPath;
        private string mMessageType;
        private string mGUIType;
        private string mCreateTime;
        private string mReceivedTime;
        private string mLastModifiedName;
        private string mLastModifiedTime;
        private string mCc;
        private string mTo;
        private string mPath;
        private string mSubject;
        private string mBody;
        private string mCategories;
        private string mPriority;
        private string mThreadIndex;

        private int mSize;
        private bool mHasAttachment;
        private AttachmentType[] mAttachments;
        private ItemType mBaseItem;

        /// <summary>
        /// SortedList&lt;string, ...&gt; keeps keys in order using the default string comparer, and
        /// adding a key that is already present throws.
        /// </summary>
        private SortedList<string, Property> mPropertyList;
        private SortedList<string, Property> mContentTypeList;
        /// <summary>
        /// Maps each attachment object to a physical path string.
        /// </summary>
        private Dictionary<AttachmentType, string> mAttachmentPhysicalPath;
        private static EvtaBex mLog = new EvtaBex("ExchangeItem");
        private WebServiceCall mWebService;

        public string Name { get; set; }
        public string ItemId { get; }
        public string MessageType { get; }
        public string GUIType { get; }
        public string LastModifiedName { get; }
        public string LastModifiedTime { get; }
        public string CreateTime { get; }
        public string ReceivedTime { get; }
        public string Cc { get; }
        public string To { get; }

        public string Url { get; }
        public string Path { get; set; }
        public string Subject { get; }
        public string ExchangeID { get; }
        public string ThreadIndex { get; set; }

        public int Size { get; }
        public bool HasAttachment { get; }
        public AttachmentType[] Attachments { get; }

        public SortedList<string, Property> PropertyList { get; set; }
        public SortedList<string, Property> ContentTypeList { get; set; }
        public Dictionary<AttachmentType, string> AttachmentPhysicalPath { get; set; }


        /// <summary>
        /// Public fields that sit beside the properties and are set directly by callers.
        /// </summary>
        public string FilePath, FileName, ExchangeType;
        public bool Hidden;

    }

    public partial class CompareDiscussion : IComparer<ExchangeItem2010>
    {

        /// <summary>
        /// Only the lengths of the two ThreadIndex strings are compared, never their content. With
        /// lengths 22 and 32 the result is -1, so the shorter index sorts first, and two equal
        /// lengths give 0. A null item or null ThreadIndex throws NullReferenceException.
        /// </summary>
        public int Compare(ExchangeItem2010 x, ExchangeItem2010 y)
        {
            ExchangeItem2010 item1 = x;
            ExchangeItem2010 item2 = y;
            if (item1.ThreadIndex.Length > item2.ThreadIndex.Length)
                return 1;
            else if (item1.ThreadIndex.Length == item2.ThreadIndex.Length)
                return 0;
            else
                return -1;
        }
    }

    /// <summary>
    /// Folder record for the Web Services route. It links to its own folder object and its
    /// parent's, and to collections of direct subfolders and all folders.
    /// </summary>
    public class ExchangeFolder2010
    {
        private string mDisplayName;
        private string mFolderId;
        private string mFolderPath;
        private string mFolderType;
        private string mGUIType;
        private bool mSecurity;
        private bool mCalculateItems;
        private bool mHasSubItems;
        private bool mIsMailEnabled;
        private int mSubItemsCount;

        private ExchangeFolderCollection mAllFolders;
        /// <summary>
        /// One declaration creates two fields: the folder's own object and its parent's.
        /// </summary>
        private BaseFolderType mBaseFolder, mBaseParentFoler;
        private ExchangeFolderCollection mSubFolders;
        private WebServiceCall mWebService;

        /// <summary>
        /// A public list of permission entries read and written directly. Inside this class the
        /// name means this field, not the ExchangeACL class.
        /// </summary>
        public List<ACLEntry> ExchangeACL;
        public int migrationType;


        public BaseFolderType BaseFolder { get; }
        public string DisplayName { get; }
        public string FolderId { get; }
        public string Type { get; set; }
        public string Path { get; set; }
        public string GUIType { get; }
        public string Url { get; }
        public string FolderPath { get; }

        public bool HasSubFolders { get; }
        public bool HasSubItems { get; }
        public bool Security { get; set; }
        public bool IsEmailEnabled { get; }
        public ExchangeFolder2010 ParentFolder { get; }
        public BaseFolderType BaseParentFolder { get; }
        public ExchangeFolderCollection SubFolders { get; }
        public ExchangeFolderCollection AllFolders { get; }


    }

    public partial class ExchangeFolderCollection : IEnumerable
    {
        /// <summary>
        /// Wraps a list and implements the non-generic IEnumerable, so foreach yields object and
        /// needs a cast.
        /// </summary>
        private List<ExchangeFolder2010> mFolderCollection;

        public int Count { get; }
    }

    public partial class ExchangeItemCollection : IEnumerable
    {
        private List<ExchangeItem2010> mItemCollection;

        public int Count { get; }

    }

    /// <summary>
    /// A struct holding a List reference, so copying an entry shares the same Permissions list
    /// between the copies.
    /// </summary>
    [AveVersionAttribute("$Revision: 115144 $")]
    public struct ACLEntry
    {
        public string LoginName;
        public string Name;
        public List<string> Permissions;
    }

    public class ExchangeACL
    {

        /// <summary>
        /// Keeps folder rights and message rights as two separate masks for one login.
        /// </summary>
        struct OutlookACLEntry
        {
            public string LoginName;
            public string Name;
            public uint FolderPermission;
            public uint MessagePermission;
        }

        // Outlook folder https://technet.microsoft.com/en-us/library/bb232154.aspx
        private const uint rOlNone = 0x0;
        /// <summary>
        /// Each right is one bit, so rights combine with OR; read plus create is 0x1 | 0x2 = 0x3.
        /// rDeleteAll sits at 0x10000, above the other Outlook bits.
        /// </summary>
        private const uint rOlReadAny = 0x1;
        private const uint rOlCreate = 0x2;
        private const uint rOlEditOwned = 0x8;
        private const uint rOlDeleteOwned = 0x10;
        private const uint rOlEditAny = 0x20;
        private const uint rOlDeleteAny = 0x40;
        private const uint rOlCreateSubfolder = 0x80;
        private const uint rOlOwner = 0x100;
        private const uint rOlContact = 0x200;
        private const uint rOlFolderVisible = 0x400;
        private const uint rDeleteAll = 0x10000;

        // Exchange folder https://technet.microsoft.com/en-us/library/bb124162.aspx
        private const uint rEfListContents = 1;   // (r)
        private const uint rEfCreateItem = 2; // (w)
        private const uint rEfCreateContainer = 4;    // (k)
        private const uint rEfReadProperty = 8;   // (x)
        private const uint rEfWriteProperty = 0x10;   // (t)
        private const uint rEfWriteOwnProperty = 0x20;    // (j)
        private const uint rEfDeleteOwnItem = 0x40;   // (d)
        private const uint rEfReadAttributes = 0x80;  // (a)
        private const uint rEfWriteAttributes = 0x100;    // (m)
        /// <summary>
        /// The only folder right here without a letter code.
        /// </summary>
        private const uint rEfViewItem = 0x800;
        private const uint rEfOwner = 16384; // (o)
        private const uint rEfContact = 32768;  // (c)
        /// <summary>
        /// Decimal 2083327 is 0x1FC9FF. It contains every folder bit above, including owner 0x4000
        /// and contact 0x8000, plus the bits 0x1F0000.
        /// </summary>
        private const uint rEfFull = 2083327;

        // Exchange message https://technet.microsoft.com/en-us/library/bb123484.aspx
        private const uint rEmReadBody = 0x1; // (r)
        /// <summary>
        /// Message rights use their own bit layout, so the same bit value can mean a different
        /// right than in the folder set.
        /// </summary>
        private const uint rEmWriteBody = 0x2;    // (w)
        private const uint rEmAppendMsg = 0x4;    // (a)
        private const uint rEmReadProperty = 0x8; // (x)
        private const uint rEmWriteProperty = 0x10;   // (t)
        private const uint rEmExecute = 0x20;   // (x)
        private const uint rEmReadAttributes = 0x80;  // (a)
        private const uint rEmWriteAttributes = 0x100;    // (m)
        private const uint rEmWriteOwnProperty = 0x200;   // (j)
        private const uint rEmDeleteOwnItem = 0x400;  // (d)
        private const uint rEmViewItem = 0x800;
        /// <summary>
        /// Decimal 2035647 is 0x1F0FBF. It contains every message bit above plus 0x1F0000, and it
        /// leaves out 0x40, which no message constant uses.
        /// </summary>
        private const uint rEmFull = 2035647;
    }

    #endregion SPP

    /// <summary>
    /// Pairs a namespace string with a name within that namespace.
    /// </summary>
    public struct nsStruct
    {
        public string sNameSpace;
        public string sName;
    }
}
