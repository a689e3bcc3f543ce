/*
 * Declares the same static filter tables, result lists, size filter and time filter lists as
 * GetStellentStruct, but without its string fields. Each class keeps its own static copies, so the
 * two never share state.
 */
using System.Collections;
using System.Collections.Generic;

using Ralmeno.Common;

namespace Ralmeno.AgentFileMigrator
{
    [AveVersion("$Revision: 104264 $")]
    class GetSubStructV2
    {
        private static Hashtable mIncludeFilterTable = new Hashtable();
        private static Hashtable mNotIncludeFilterTable = new Hashtable();
        private static Hashtable mIncludeFolderFilterTable = new Hashtable();
        private static Hashtable mNotIncludeFolderFilterTable = new Hashtable();
        public static List<string> mFoldersList = new List<string>();
        public static List<string> mFilesList = new List<string>();
        private static EvtaBex mLog = EvtaBex.Instance;

        /// <summary>
        /// Left null until assigned, while the lists and tables start empty.
        /// </summary>
        private static string[] mSizeFilter;
        public static List<string[]> mCreatedTimeFilterList = new List<string[]>();
        public static List<string[]> mModifiedTimeFilterList = new List<string[]>();
    }
}
