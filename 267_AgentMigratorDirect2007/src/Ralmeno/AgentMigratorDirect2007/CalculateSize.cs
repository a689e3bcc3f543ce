/*
 * Declares the state for calculating migration size. Static fields hold settings that every
 * instance shares: login details, option and log levels, the working directory, the license and
 * migration byte counts, and the plan index reader and writer. Instance fields hold one
 * calculation's SQL connection and commands, its row tables, its field and lookup lists, and its
 * list mappings. They also hold the created-time and modified-time filter lists.
 */
using System;
using System.IO;
using System.Security.Principal;
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using Ralmeno.Common;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Xml;

namespace Ralmeno.AgentMigratorDirect2007
{
    class CalculateSize
    {
        public const string CheckSizeFile = @"CheckSize.rlt";
        /// <summary>
        /// One static logger shared by every instance; it stays null until something assigns it.
        /// </summary>
        public static EvtaBex mLog = null;
        public const int RestoreCmdTimeOut = 3600; //restore command's time out time
        public static string mWorkingDir; //the destination sql server's instance's working directory
        public static string mUsername = "";
        public static string mPassword = "";
        public static string mDomainname = "";
        public static int mOption = 0;
        public static int mLogLevel = 6;
        public static int migrationLevel = 0;
        /// <summary>
        /// The list of source paths; it stays null until the caller fills it.
        /// </summary>
        public ArrayList mSourcePath = null;
        public int mSourceType;
        public int mDestinationType;
        private SqlConnection mSourceConn = null;
        private SqlCommand mSourceCommand = null;
        private SqlCommand mDestCommand = null;
        /// <summary>
        /// The four row tables are not initialised, so they are null until assigned.
        /// </summary>
        private Hashtable mFirstRow;
        private Hashtable mSecondRow;
        private Hashtable mThirdRow;
        private Hashtable mFourthRow;
        private ArrayList mListFields = new ArrayList();
        /// <summary>
        /// Both last-seen list ids start as the default Guid.
        /// </summary>
        private Guid mLastSourceListId = new Guid();
        private Guid mLastDestListId = new Guid();
        private XmlDocument mXDoc;
        private XmlElement mElement;
        /// <summary>
        /// Restore handler shared by all instances; null until set.
        /// </summary>
        public static ISPSRestore mSPSRestore = null;
        private Guid mSiteId;
        private Guid mWebId;
        private Guid mListId;

        public ArrayList srcLookupFields = new ArrayList();  // List of all source lookup fields
        public ArrayList desLookupFields = new ArrayList();   // list of all destination lookup fields
        public ArrayList userFields = new ArrayList();      // list of all user fields
        public static XmlDocument xDocument = null;
        public static XmlElement fileHeaderXml;
        private Stack sStack = new Stack();
        private Stack dStack = new Stack();
        /// <summary>
        /// Holds list mappings and per-list read-only fields, created empty for each instance.
        /// </summary>
        public Hashtable mListMappings = new Hashtable();
        public Hashtable mListsReadOnlyFields = new Hashtable();
       
        /// <summary>
        /// Left null until assigned, unlike the empty tables above it.
        /// </summary>
        public Hashtable mSubjects = null;  // subjects as keys and xml data as item
        public string mItemOrdering = "";
       
        private Hashtable itemSQLFields = new Hashtable();
        public static string rootDirectory;
        public int toMigratePerms = 0;
        /// <summary>
        /// The permission mapping and content approval tables start null, so code must check before
        /// reading them.
        /// </summary>
        private Hashtable permMapping = null;
        private Hashtable contentApproval = null;
        private string sourceSiteUrl = null;
        private string sourceWebUrl = null;
        private string sourceListTitle = null;
        private string sourceListRelativeUrl = null;
        private string sourceFolderPath = null;

        /// <summary>
        /// Static, so these byte totals add up across every instance in the process and start at
        /// zero.
        /// </summary>
        private static long licenseSize = 0;
        private static long migrationSize = 0;
        /// <summary>
        /// Set once, when the class is first initialised, not when a migration begins.
        /// </summary>
        public static DateTime lastMigrationTime = DateTime.Now;

        public static string currentLine = null;
        /// <summary>
        /// The index reader and writer are static and shared, and they stay null until opened.
        /// </summary>
        public static StreamReader indexReader = null;
        public static StreamWriter indexWriter = null;
        /// <summary>
        /// Folder name that defaults to "Temp".
        /// </summary>
        public static string palnFolder = "Temp";

        /// <summary>
        /// These flags all start true and are shared across instances.
        /// </summary>
        public static bool needCount = true;

        public static bool inSameSite = true;

        public static bool inSameWeb = true;

        public static bool inSameList = true;

        public static bool inSameFolder = true;

        private Boolean timeFilterFlag = false;

        /// <summary>
        /// Each filter entry is a string array. Both lists are null until assigned, whatever
        /// timeFilterFlag says.
        /// </summary>
        private List<string[]> mCreatedTimeFilterList;

        private List<string[]> mModifiedTimeFilterList;

    }
}
