using System;
using System.Collections.Generic;
using System.Xml;
using Ralmeno.Common;

namespace Ralmeno.AgentSP2007
{
    /// <summary>
    /// Plain data holder for one archive job. Every field is public and set by its users without
    /// checks.
    /// </summary>
    public class ArchJob
    {
        // If the stub is displayed
        public bool mIsDisplay;

        // If should be set, it is the stub xml that should be sent.
        public string stubInfo;

        // The reason why archiving is failed.
        public string mErrorMsg;

        // The type of archiving job: Document, List or Attachment
        public char mType;

        // The version of this document...
        public int mVersion;
        public string mStringVersion;

        // The id of the doc
        public string mStringDocId;

        // 站点的URL
        public string mhostUrl;

        // The file size of this job. It is virtual file size for Attachments
        public long fileSize;

        // 唯一，用于在cache中索引文件用。
        public Guid mFileGuid;

        // 传递给Media的stub Xml
        public XmlElement mStubXml;

        // Job ID
        public Guid mJobId;
        // Document ID
        public Guid mDocId;
        // Site ID
        public Guid mSiteId;
        // To identify a atomic job
        public string mArchiverTime;

        // The file path to be archived
        public string mFilePath;

        /// <summary>
        /// Static, so one logger is shared by every job.
        /// </summary>
        private static EvtaBex mLog;      
    }
}
