/*
 * Holds the state of one search hit. This covers its path, list item, schema, and the ids and URLs
 * of its site, web, list and folder. It also keeps author, modification time, size, and document,
 * folder and attachment flags. Modification time and size are stored as strings rather than dates
 * or numbers. Private fields keep a logger, excluded fields, a level, and a byte buffer with its
 * length.
 */
using System;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;

using Microsoft.SharePoint;

using Ralmeno.Common;

namespace Ralmeno.AgentSP2010
{
    public class AveSearchItem
    {
        private EvtaBex mLog;

        public string mFullPath;

        public bool mIsDocument;

        public string mSharePointType;

        public SPListItem mListItem;

        public string mSchema;
        private ArrayList mExcludeFields;

        public Guid mDocId;
        private int mLevel;

        private long mFileLength;
        private byte[] mBuffer;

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

        public string mModifyTime;

        public string mSize;

        public bool mIsFolder;

        public string mServerRelativeUrl;
    }
}
