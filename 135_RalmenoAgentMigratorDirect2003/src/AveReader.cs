/*
 * Declares a viewer class and an item record. The viewer holds database server and login settings,
 * an error string, a SQL connection and command, and the site, web and list GUIDs with a list
 * folder and a parent list. It also holds a logger, a name comparer and a browser, all static and
 * so shared by every instance. The item record describes one node: its type, id, names, child
 * flags, restore choices, start file and item count.
 */
using System;
using System.Collections;
using System.Data.SqlClient;

namespace Ralmeno.AgentMigratorDirect2003
{
	public class SPSQLViewer
	{
        public static Ralmeno.Common.EvtaBex mLog = new Ralmeno.Common.EvtaBex(Ralmeno.Common.EnumApplication.Agent, "SPSQLViewer.cs");
        private const int aPageFileNum = 101;

        public string dbserver = null;
        public string dbuser = null;
        public string dbuserId = null;
        public string dbpassword = null;

        public string mError = null;

        private System.Data.SqlClient.SqlConnection mConnection = null;
        private System.Data.SqlClient.SqlCommand mCommand = null;

        /// <summary>
        /// The three GUIDs start as Guid.Empty until something assigns them.
        /// </summary>
        private System.Guid mSiteId = new Guid();
        private System.Guid mWebId = new Guid();
        private System.Guid mListId = new Guid();
        private string mListFolder = null;

        private System.Collections.ArrayList mParentList = null;

        /// <summary>
        /// Static, so one comparer is shared by all instances and by every sort that uses it.
        /// </summary>
        private static SPSQLItemNameComparer mNameCompare = new SPSQLItemNameComparer();   // for sorting
        private static ProtalAveBrowser PAB = new ProtalAveBrowser();
        
    }
    #region class SPSQLItem
    public class SPSQLItem
    {
        /// <summary>
        /// The restore bits are 1, 2 and 4, so they can be combined with OR and tested with AND in
        /// mRestoreOption.
        /// </summary>
        public const int bitRestore = 0x01;
        public const int bitOverwrite = 0x02;
        public const int bitAppend = 0x04;

        /// <summary>
        /// The char and string forms hold the same character, so a change to one must be made to
        /// the other.
        /// </summary>
        public const char SEPERATOR = (char)0x12;
        public const string SEPERATOR_STR = "\x12";
        public const string SYSTEM_FOLDER = "{System Folders}";
        public const string LIST_SYSTEM_FOLDER = "Forms";

        public int mType;
        public System.Guid mId;
        public int mSubId;

        public string mName;
        public string mDisplayName;
        public string mWebTitle;


        public bool hasSubItems;
        public bool hasSubFolders;

        /// <summary>
        /// A new item defaults to append only, with property and security restore both off.
        /// </summary>
        public int mRestoreOption = bitAppend;
        public bool isRestoreProperty = false;
        public bool isRestoreSecurity = false;

        public long startFile;

        public bool haveFolder;
        public int mItemCount;
    }
    #endregion class SPSQLItem
}
