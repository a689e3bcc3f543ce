/*
 * Holds the state for backing up or restoring one SharePoint list: the wrapped SPList, the owning
 * web wrapper, list ids, field and content-type collections in both live and XML form, the SQL
 * connection, and the backup and restore streams. The properties are read-only views over these
 * private fields, except DefaultViewTitle, which can also be set. FullPath joins the owning web's
 * path with the list title, and AttachmentFolderPath asks the live list each time.
 */
using System;
using Microsoft.SharePoint;
using Ralmeno.Common;
using System.Collections;
using System.Xml;

namespace Ralmeno.AgentSP2007 {
    /// <summary>
    /// This class is used to backup/restore list.
    /// </summary>
    [AveVersion("$Revision: 107312 $")]
    public class AveSPList : AveSPObject
    {
        private static EvtaBex mLog;
        private AveSPWeb mAveSPWeb = null;
        private SPList mList;
        public Guid mScopeId;
        private Guid mId;
        private Guid mOldListId;
        private string mName = null;
        private string mTitle = null;
        private AveSqlConnection mConn;
        private AveSPFieldCollection mFields = null;
        private AveXmlFieldCollection mXmlFields = null;
        private AveSPContentTypeCollection mContentTypes = null;
        private AveXmlContentTypeCollection mXmlContentTypes = null;
        private XmlDocument mListProperty = null;

        private int mCheckNum;
        private BackupStream mSender;
        private RestoreStream mReceiver;

        private string mRootFolderPath;
        private string mDefaultViewTitle;
        private string mTemplatePath;
        private Hashtable mContentTypeTemplate;
        private string mOrigTitle;

        #region Commond properties
       
        public string RootFolderPath
        {
            get
            {
                return mRootFolderPath;
            }
        }

        /// <summary>
        /// Reads through the live SPList on every call rather than from a stored field, so it
        /// throws when mList is null.
        /// </summary>
        public string AttachmentFolderPath
        {
            get
            {
                return mList.AttachmentsFolder.Url;
            }
        }

        public string DefaultViewTitle {
            get { return mDefaultViewTitle; }
            set { mDefaultViewTitle = value; }
        }
       
        #endregion

        /// <summary>
        /// Fields and AveFields both return the same mFields collection object.
        /// </summary>
        public AveSPFieldCollection Fields {
            get { return mFields; }
        }

        public string Name {
            get { return mName; }
        }

        public AveXmlContentTypeCollection AveXmlContentTypes {
            get { return mXmlContentTypes; }
        }

        public Guid Id {
            get { return mId; }
        }

        public AveSPFieldCollection AveFields {
            get { return mFields; }
        }

        public AveSPContentTypeCollection AveContentTypes {
            get { return mContentTypes; }
        }

        public AveSPWeb AveWeb {
            get { return mAveSPWeb; }
        }

        public AveXmlFieldCollection XmlFields {
            get { return mXmlFields; }
        }

        public SPList SPList {
            get { return mList; }
        }

        public BackupStream Sender { get { return mSender; } }
        public RestoreStream Receiver { get { return mReceiver; } }

        public int CheckNum { get { return mCheckNum; } }

        /// <summary>
        /// Example: a web path of "/sites/a" and a list titled "Tasks" give "/sites/a/Tasks".
        /// Without a web wrapper the result is just "Tasks". Both branches read mList.Title, so
        /// mList must be set.
        /// </summary>
        public override string FullPath {
            get {
                if (mAveSPWeb != null)
                    return mAveSPWeb.FullPath + "/" + mList.Title;
                return mList.Title;
            }
        }

        /// <summary>
        /// Returns mOrigTitle, which is stored separately from mTitle.
        /// </summary>
        public string OrigTitle
        {
            get { return mOrigTitle; }
        }

        public AveSqlConnection Connection { get { return mConn; } }
    }
}
