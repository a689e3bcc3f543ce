/*
 * DFVersion holds a major and minor version pair. DocumentumReader keeps a DFC session and client,
 * a file counter that starts at 0, an error report writer, user and list tables, and filter
 * settings for size, created time and modified time, along with the snapshot ids it collects.
 */
using System.Collections.Generic;
using DFCLib;
using System.Collections;
using System.IO;
using Ralmeno.Common;
using CommonUtility;

namespace AveDocumentumReader
{
    class DFVersion
    {
        private int majorVersion;
        private int minorVersion;

        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }
    }

    class DocumentumReader
    {
        public static EvtaBex mLog = new EvtaBex();

        private IDfSession mSession;
        private IDfClientX mClientx;
        private int mFileIndex = 0;
        /// <summary>
        /// Static, so every reader shares one config.
        /// </summary>
        private static DocumentumConfig mConfig;
        private StreamWriter mErrorReport;
        private Hashtable mUsers;
        private ArrayList mListName;
        private List<string> mUserTypes = null;

        private bool mHasFilter;
        private Hashtable mFilterTable;
        private string[] mSizeFilter;
        private List<string[]> mCreatedTimeFilterList;
        private List<string[]> mModifiedTimeFilterList;
        private List<string> mSnapshotIds;
        /// <summary>
        /// Returns the list object itself rather than a copy.
        /// </summary>
        public List<string> SnapshotIds { get { return this.mSnapshotIds; } }
    }
}
