/*
 * Groups filter settings into one object with no logic: include and exclude tables for folders and
 * files, a size filter, created and modified time filter lists, and a last finish time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Ralmeno.Common;

namespace FileMigratorCommon
{
    [AveVersion("$Revision: 104248 $")]
    public class AnalyzeTreeArgs
    {
        public Hashtable mIncludeFolderFilterTable;
        public Hashtable mNotIncludeFolderFilterTable;
        public string[] mSizeFilter;
        public DateTime mLastFinishWorkTime;
        public Hashtable mNotIncludeFilterTable;
        public Hashtable mIncludeFilterTable;
        public List<string[]> mCreatedTimeFilterList;
        public List<string[]> mModifiedTimeFilterList;
    }
}
