/*
 * Node of a backup index tree: a one-character type code, name, state, child offset, link to the
 * matching content NodeItem, child nodes in a sorted list, and last backup time and duration.
 */
using System;
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.ExtArchiver2010.Backup
{
    [AveVersion("$Revision: 104697 $")]
    public class IndexItem
    {
        /// <summary>
        /// Node type codes: E site, W web, L list, F folder, C content.
        /// </summary>
        public const char TYPE_SITE = 'E';
        public const char TYPE_WEB = 'W';
        public const char TYPE_LIST = 'L';
        public const char TYPE_FOLDER = 'F';
        public const char TYPE_CONTENT = 'C';

        /// <summary>
        /// Change marker: M for changed, a space for unchanged.
        /// </summary>
        public const char TYPE_CONTENT_CHANGED = 'M';
        public const char TYPE_CONTENT_NOT_CHANGED = ' ';

        /// <summary>
        /// Check codes are the characters '0', '1' and '2', not the numbers 0 to 2.
        /// </summary>
        public const char TYPE_CONTENT_UNCHECKED = '0';
        public const char TYPE_CONTENT_ALL = '1';
        public const char TYPE_CONTENT_SELF = '2';

        private static readonly EvtaBex mLog = EvtaBex.GetLogger(typeof(IndexItem));

        public string Name;
        public char Type;
        public int ChildOffset;
        public IndexStateType State;
        public NodeItem Content;

        public bool IsNew { get; set; }

        public bool IsError { get; set; }

        public bool IsNoChanged { get; set; }

        /// <summary>
        /// Only this class can set it; other code can only read it.
        /// </summary>
        public bool IsLastError { get; private set; }


        public DateTime LastBackupTime;
        public TimeSpan BackupTimeSpan;
        public SortedList<string, IndexItem> Children;

        public int ListCount;

        public object ExtraInfo;
        /// <summary>
        /// Static, so one flag, false at start, covers every index item in the process.
        /// </summary>
        public static bool IsOldBackupIndex = false;
    }
}
