/*
 * Bundles the filter settings for one tree analysis: include and exclude tables for files and for
 * folders, lists of created-time and modified-time filter entries (each a string array), a
 * two-slot size filter and a last finish time.
 */
using System;
using System.Resources;
using System.Collections;
using System.Collections.Generic;
using Ralmeno.AgentFileMigrator;
using Ralmeno.Common;

namespace DocAveFileMigratorCommon
{
    [AveVersion("$Revision: 104264 $")]
    public class AnalyzeTreeArgs
    {
        public Hashtable mIncludeFilterTable = new Hashtable();
        public Hashtable mIncludeFolderFilterTable = new Hashtable();
        public Hashtable mNotIncludeFilterTable = new Hashtable();
        public Hashtable mNotIncludeFolderFilterTable = new Hashtable();
        public List<String[]> mCreatedTimeFilterList = new List<String[]>();
        public List<String[]> mModifiedTimeFilterList = new List<String[]>();
        /// <summary>
        /// Both slots are null until assigned.
        /// </summary>
        public String[] mSizeFilter = new String[2];
        public DateTime mLastFinishWorkTime;
        
    }
}
