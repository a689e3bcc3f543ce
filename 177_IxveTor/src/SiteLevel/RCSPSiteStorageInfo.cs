/*
 * Declares shared state, SQL texts and read-only result shapes for site storage figures.
 * RCSPSiteStorageInfo keeps static members shared by all callers: a pool of per-site connection
 * details, one instance exposed through UniqueInstance, and a lock object. Its nested classes
 * carry usage counts and sizes, per-web and per-list figures, and file allocation with a linked
 * list of per-extension statistics, and a flags enum tags list kinds. RCSPSPSiteUsageReporter
 * likewise holds one static instance and a case-insensitive pool of connection strings, plus a
 * search query template and queries that read document directory and leaf names.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.SharePoint;

#pragma warning disable 1591

namespace IxveTor.SiteLevel
{
    public sealed class RCSPSiteStorageInfo
    {
        #region Private Fields
        /// <summary>
        /// Static, so every caller sees one pool; Dictionary does not synchronize itself, so
        /// concurrent writers need an outer lock, and keys that differ only in case become separate
        /// entries.
        /// </summary>
        private static readonly Dictionary<string, SiteInfo> SiteInfoPool = new Dictionary<string, SiteInfo>();
        /// <summary>
        /// UniqueInstance returns this field unchanged and creates nothing, so callers get whatever
        /// was last stored here, null included.
        /// </summary>
        private static RCSPSiteStorageInfo sInstance = null;
        /// <summary>
        /// Static and readonly, so one monitor object serves the type for its whole lifetime and
        /// cannot be replaced while held.
        /// </summary>
        private static readonly object LockObj = new object();
        #endregion

        #region Public Fields
        public static RCSPSiteStorageInfo UniqueInstance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return RCSPSiteStorageInfo.sInstance; }
        }
        #endregion

        #region SQL_GET_*
        private static readonly string SQL_GET_LIST_AMOUNT_SIZE =
            @"alters"
            ;

        private static readonly string SQL_GET_LIB_AMOUNT_SIZE =
            @"alters"
            ;

        private static readonly string SQL_GET_WEBINFO_UNDER_SITE =
            @"alters"
            ;

        private static readonly string SQL_GET_LIST_INFO_UNDER_WEB =
            @"alters"
            ;

        private static readonly string SQL_GET_LIST_INFO_UNDER_SITE =
            @"alters"
            ;

        private static readonly string SQL_GET_FILESALLOCATIONS =
            @"alters"
            ;

        private static readonly string SQL_GET_AVGVERSION_AMOUNT =
            @"alters"
            ;

        private static readonly string SQL_GET_AVGVERSION_AMOUNT_FORSP2010 =
            @"alters"
            ;

        #endregion

        #region SiteUsage [Class]
        /// <summary>
        /// Counts are int and sizes are long, so size totals above int.MaxValue (2,147,483,647)
        /// still fit; all six values are read-only from outside.
        /// </summary>
        public sealed class SiteUsage
        {
            #region Private Fields
            private int mRecyclebinCount;
            private int mListsCount;
            private int mLibrariesCount;
            private long mRecyclebinSize;
            private long mListSize;
            private long mLibrarySize;
            #endregion

            #region Public Fields
            public int RecyclebinCount
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mRecyclebinCount; }
            }

            public int ListsCount
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mListsCount; }
            }

            public int LibrariesCount
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mLibrariesCount; }
            }

            public long RecyclebinSize
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mRecyclebinSize; }
            }

            public long ListSize
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mListSize; }
            }

            public long LibrarySize
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mLibrarySize; }
            }
            #endregion


        }
        #endregion

        #region SiteInfo [Class]
        /// <summary>
        /// Private, so only this type builds or reads these entries; it is the value stored in
        /// SiteInfoPool and pairs a connection string with a prefix path and an ID.
        /// </summary>
        private sealed class SiteInfo
        {
            #region Private Fields
            private string mConnectionString;
            private string mPrefixPath;
            private Guid mID;
            #endregion

            #region Public Fields
            public string DatabaseConnectionString
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mConnectionString; }
            }

            public string PrefixPath
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mPrefixPath; }
            }

            public Guid ID
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mID; }
            }
            #endregion
        }
        #endregion

        #region WebInfo [Class]
        /// <summary>
        /// The ID here is a string rather than a Guid, so matching it against Guid values needs a
        /// conversion first.
        /// </summary>
        public sealed class WebInfo
        {
            #region Private Fields
            private long mSize;
            private string mID;
            private int mListCount;
            private string mURL;
            #endregion

            #region Public Fields
            public long Size
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mSize; }
            }

            public string ID
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mID; }
            }

            public int ListCount
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mListCount; }
            }

            public string URL
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mURL; }
            }
            #endregion

        }
        #endregion

        #region ListInfo [Class]
        /// <summary>
        /// Type is free text, separate from the ListTypes flags; Size is long like the other size
        /// fields.
        /// </summary>
        public sealed class ListInfo
        {
            #region Private Fields
            private string mType;
            private long mSize;
            private string mName;
            private string mURL;
            private int mItemCount;
            #endregion

            #region Public Fields
            public string Type
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mType; }
            }

            public long Size
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mSize; }
            }

            public string Name
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mName; }
            }

            public string URL
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mURL; }
            }

            public int ItemCount
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mItemCount; }
            }
            #endregion
        }
        #endregion

        #region FilesAllocation [Class]
        /// <summary>
        /// Average and maximum version are held as int, and the per-extension entries sit in a
        /// linked list, which allows cheap insertion at either end or beside a known node.
        /// </summary>
        public sealed class FilesAllocation
        {
            #region Private Fields
            private int mTotalCount;
            private int mAverageVersion;
            private int mMaxVersion;
            private long mTotalSize;
            private LinkedList<FileStat> mFileStats;
            #endregion

            #region Public Fileds
            public int TotalCount
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mTotalCount; }
            }

            public int AverageVersion
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mAverageVersion; }
            }

            public int MaxVersion
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mMaxVersion; }
            }

            public long TotalSize
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mTotalSize; }
            }

            public LinkedList<FileStat> FileStats
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mFileStats; }
            }
            #endregion
        }
        #endregion

        #region FileStat [Class]
        /// <summary>
        /// One row of the per-extension breakdown: the extension text, how many files carry it and
        /// their combined size.
        /// </summary>
        public sealed class FileStat
        {
            #region Private Fields
            private string mExtension;
            private int mAmount;
            private long mSize;
            #endregion

            #region Public Fileds
            public string Extension
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mExtension; }
            }

            public int Amount
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mAmount; }
            }

            public long Size
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return mSize; }
            }
            #endregion
        }
        #endregion

        #region ListTypes [Enum]
        /// <summary>
        /// Each value is a distinct power of two, so kinds combine with bitwise OR: List | Library
        /// is 3, adding RecycleBin gives 7, and (value &amp; Library) != 0 tests for one kind;
        /// Invalid is 0 and marks no kind.
        /// </summary>
        [Flags]
        public enum ListTypes
        {
            Invalid = 0,
            List = 1,
            Library = 2,
            RecycleBin = 4
        }
        #endregion
    }

    internal sealed class RCSPSPSiteUsageReporter
    {
        #region Private Fields
        private static RCSPSPSiteUsageReporter sInstance = null;
        /// <summary>
        /// StringDictionary lowercases its keys, so keys that differ only in case map to the same
        /// entry.
        /// </summary>
        private static readonly System.Collections.Specialized.StringDictionary sConnectionStringsPool =
            new System.Collections.Specialized.StringDictionary();
        #endregion

        #region Public Fields

        public static RCSPSPSiteUsageReporter UniqueInstance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return RCSPSPSiteUsageReporter.sInstance; }
        }
        /// <summary>
        /// An instance field, unlike the static texts around it; the {0} slot follows "site:" in
        /// SearchString, and only the SPSiteUrl property is requested.
        /// </summary>
        private readonly string GET_ALL_SITES_CMD =
            @"<Query SearchString=""site:{0}"">"
                + @"<SiteCollectionProperties>"
                    + @"<Property Name=""SPSiteUrl"" Queryable=""Y"" Retrievable=""Y"" Refinable=""Y"" />"
                + @"</SiteCollectionProperties>"
                + @"<RankingModelId>0DF72B7F-06A0-403a-89A7-605F151E9B4F</RankingModelId>"
            + @"</Query>";
        #endregion

        #region SQL_GET_*

        private static readonly string SQL_GET_ITEMS_SIZE =
            @"alters"
            ;

        /// <summary>
        /// Reads the directory and leaf name of each dbo.Docs row whose fDirty is 0; the table is
        /// not database-qualified, so it runs against the connection's current database, and the
        /// leading spaces in each fragment keep the joined words apart.
        /// </summary>
        private static readonly string SQL_GET_SPLISTS_URLS =
            @"SELECT [tp_DirName]"
                    + @"      ,[tp_LeafName]"
            + @"  FROM dbo.Docs"
             + @" where fDirty = 0";

        /// <summary>
        /// Same two columns and filter as the query above, read from dbo.AllDocs instead.
        /// </summary>
        private static readonly string SQL_GET_SPITEMS_URLS =
            @"SELECT [tp_DirName]"
                    + @"      ,[tp_LeafName]"
            + @"  FROM dbo.AllDocs"
             + @" where fDirty = 0"
            ;

        #endregion
    }
}
#pragma warning restore 1591
