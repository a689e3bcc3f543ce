/*
 * Describes one entry of a backup index: a one-character type code, a name, a child offset, a
 * state, the last backup time and duration, and children sorted by key. Only content entries carry
 * a NodeItem in Content. The TYPE_ constants are the single-character codes;
 * NodeItem.GenerateIndex starts each site line with TYPE_SITE and NodeItem.ParseIndex looks for
 * it. The static fields, such as the stream reader and the current site and URLs, hold one value
 * shared by all instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Ralmeno.Common;
using System.Runtime.CompilerServices;

namespace Ralmeno.AgentSP2007
{
    [AveVersion("$Revision: 118449 $")]
    public class IndexItem
    {
        /// <summary>
        /// NodeItem.GenerateIndex writes this letter at the start of each site line, and
        /// NodeItem.ParseIndex treats a line starting with it as a site header.
        /// </summary>
        public const char TYPE_SITE = 'E';
        public const char TYPE_WEB = 'W';
        public const char TYPE_LIST = 'L';
        public const char TYPE_FOLDER = 'F';
        public const char TYPE_CONTENT = 'C';
        /// <summary>
        /// NodeItem.SetSiteContentChanged stores the same 'M' and '0' characters as literals in a
        /// site node's ExtraInfo, and NodeItem.IsSiteContentChanged compares against 'M'.
        /// </summary>
        public const char TYPE_CONTENT_CHANGED = 'M';
        public const char TYPE_CONTENT_NOT_CHANGED = ' ';
        public const char TYPE_CONTENT_UNCHECKED = '0';
        public const char TYPE_CONTENT_ALL = '1';
        public const char TYPE_CONTENT_SELF = '2';

        #region Fields
        private static readonly EvtaBex mLog = EvtaBex.DocAveAgentLogger;

        /// <summary>
        /// Static, so a single reader is held for all IndexItem instances, and a second assignment
        /// replaces the first.
        /// </summary>
        private static StreamReader mReader;

        // shared fields for speeding up parsing index
        private static IndexItem mCurrentSite;

        private static IndexItem mNextSite;
        private static string mCurrentParentUrl;
        private static string mCurrentUrl;
        private static readonly Dictionary<string, IndexItem> mTempIndexItems;
        #endregion

        public string Name;

        // E:Site, W:Web, L:List, F:Folder or C:Content
        public char Type;

        public int ChildOffset;

        // 1:Waiting, 2:Running, 3:Success, 4:Fail, 5:None
        public IndexStateType State;

        // only for type is 'C'
        public NodeItem Content;

        public DateTime LastBackupTime;
        public TimeSpan BackupTimeSpan;
        /// <summary>
        /// SortedList with the default string comparer, so children are kept ordered by key, and
        /// adding a key that is already present throws.
        /// </summary>
        public SortedList<string, IndexItem> Children;

        public int ListCount;

        public object ExtraInfo;

        /// <summary>
        /// Static, so this flag applies to every IndexItem at once, not to a single entry.
        /// </summary>
        public static bool IsOldBackupIndex = false;

        public bool IsNew
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public bool IsError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public bool IsNoChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        public bool IsLastError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            // The private setter means only IndexItem's own code can change this value.
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }
    }
}
