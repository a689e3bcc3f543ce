/*
 * Declares the same static filter tables, size filter, time filter lists, and file and folder
 * lists as GetStellentStruct, without its four string settings.
 */
using System.Collections;
using System.Collections.Generic;
using Ralmeno.Common;

namespace Ralmeno.AgentFileMigrator
{
    [AveVersion(@"$Revision: 104248 $")]
    class GetSubStructV2
    {
        private static EvtaBex mLog;
        private static Hashtable mIncludeFilterTable;
        private static Hashtable mNotIncludeFilterTable;
        private static Hashtable mIncludeFolderFilterTable;
        private static Hashtable mNotIncludeFolderFilterTable;
        private static string[] mSizeFilter;
        /// <summary>
        /// These are public statics with no initializer, so they stay null until assigned and are
        /// shared by every caller.
        /// </summary>
        public static List<string[]> mModifiedTimeFilterList;
        public static List<string[]> mCreatedTimeFilterList;
        public static List<string> mFilesList;
        public static List<string> mFoldersList;
    }
}
