/*
 * Describes one search hit: its path, whether it is a document or a folder, its SharePoint list
 * item and schema, and the site, web, list and folder it sits in with their GUIDs, plus author,
 * modified time and size kept as strings.
 */
using System;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using Ralmeno.Common;
using Microsoft.SharePoint;

namespace Ralmeno.AgentSP2007
{
    public class AveSearchItem
    {
        public string mFullPath;
        public bool mIsDocument;
        public string mSharePointType;
      
        /// <summary>
        /// Holds a reference to the SharePoint list item object itself rather than copied values.
        /// </summary>
        public SPListItem mListItem;
        public string mSchema;
        private EvtaBex mLog = EvtaBex.DefaultLogger;

        /// <summary>
        /// Starts as an empty list, so it is never null on a new instance.
        /// </summary>
        private ArrayList mExcludeFields = new ArrayList();

        private Guid mDocId;
        private int mLevel;
        private long mFileLength;
        private byte[] mBuffer = null;
        public bool mHasAttachment;
        public string mSiteURL;
        public Guid mSiteID;
        public string mWebURL;
        public Guid mWebId;
        public string mListURL;
        public Guid mListGuid;
        public string mFolderURL;
        public string mDBConnectionString;
        public string mAuthor;
        /// <summary>
        /// Modified time and size are strings, not DateTime or long, so any date or numeric
        /// comparison needs parsing first.
        /// </summary>
        public string mModifyTime;
        public string mSize;
        public bool mIsFolder;
    }
}
