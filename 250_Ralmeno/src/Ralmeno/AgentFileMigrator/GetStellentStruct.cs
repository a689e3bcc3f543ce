/*
 * Declares an internal class of static state only: include and exclude filter tables for files and
 * folders, a size filter, time filter lists, and file and folder lists.
 */
using System.Collections;
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.AgentFileMigrator
{
    [AveVersion(@"$Revision: 104248 $")]
    class GetStellentStruct
    {
        private static EvtaBex mLog;
        /// <summary>
        /// These are untyped Hashtables, so stored keys and values come back as object.
        /// </summary>
        private static Hashtable mIncludeFilterTable;
        private static Hashtable mNotIncludeFilterTable;
        private static Hashtable mIncludeFolderFilterTable;
        private static Hashtable mNotIncludeFolderFilterTable;
        private static string[] mSizeFilter;
        public static List<string[]> mModifiedTimeFilterList;
        public static List<string[]> mCreatedTimeFilterList;
        public static List<string> mFilesList;
        public static List<string> mFoldersList;
        /// <summary>
        /// These settings are strings, not bools: the two flags start as "True" and "False", and
        /// the other two start null.
        /// </summary>
        public static string sourceType = null;
        public static string isStellenRootNode = "True";
        public static string exportFilePath = null;
        public static string isArchiveTimeNode = "False";
    }
}
