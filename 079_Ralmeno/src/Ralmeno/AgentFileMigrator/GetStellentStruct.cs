/*
 * Declares static shared state for building a folder and file listing under filters: four
 * hashtables for include and exclude rules on files and folders, result lists of folders and
 * files, a size filter array, and lists of string arrays for created and modified time filters.
 * Because every field is static, all callers share one copy, and entries from one run remain until
 * something clears them.
 */
using System.Collections;
using System.Collections.Generic;

using Ralmeno.Common;

namespace Ralmeno.AgentFileMigrator
{
    [AveVersion("$Revision: 104264 $")]
    class GetStellentStruct
    {
        private static Hashtable mIncludeFilterTable = new Hashtable();
        private static Hashtable mNotIncludeFilterTable = new Hashtable();
        private static Hashtable mIncludeFolderFilterTable = new Hashtable();
        private static Hashtable mNotIncludeFolderFilterTable = new Hashtable();
        public static List<string> mFoldersList = new List<string>();
        public static List<string> mFilesList = new List<string>();
        private static EvtaBex mLog = EvtaBex.Instance;

        /// <summary>
        /// Has no initializer, so it is null until assigned.
        /// </summary>
        private static string[] mSizeFilter;
        public static List<string[]> mCreatedTimeFilterList = new List<string[]>();
        public static List<string[]> mModifiedTimeFilterList = new List<string[]>();
        
        public static string isArchiveTimeNode = ""; 
        public static string isStellenRootNode = ""; 
        public static string exportFilePath = "";
        public static string sourceType = ""; 
    }
}
