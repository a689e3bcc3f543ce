using System;
using System.Collections;
using System.Data.SqlClient;

using Ralmeno.Common;

namespace Ralmeno.NA2007
{
    [AveVersion("$Revision: 103708 $")]
    public partial class AveSourceList : AveNaObject, IDisposable
    {
        EvtaBex mLog;

        Guid mScopeId;
        Guid mRootFolderId;
        string mTitle;
        string mRootFolderPath;

        string mDirName;
        string mLeafName;
        string mListPropertyXml;
        string mContentTypeXml;

        AveSourceFieldCollection mFields;

        public AveSourceWeb mSourceWeb;

        ArrayList mViewFields;

        public ArrayList ViewFields
        {
            get { return mViewFields; }
        }

        public AveSourceFieldCollection Fields
        {
            get { return mFields; }
        }

        /// <summary>
        /// The URL comes from mRootFolderPath and mTitle, not from mDirName and mLeafName. For
        /// example, "/sites/a" with "Docs" gives "/sites/a/Docs", and "/" with "Docs" gives
        /// "/Docs".
        /// </summary>
        public override string ServerRelativeUrl
        {
            get
            {
                string serverRelativeUrl = mRootFolderPath;
                if (mRootFolderPath != "/")
                {
                    serverRelativeUrl = mRootFolderPath + "/";
                }
                return serverRelativeUrl + mTitle;
            }
        }

        public string ListPropertyXML
        {
            get { return mListPropertyXml; }
        }

        public string ContentTypeXml
        {
            get { return mContentTypeXml; }
        }

        /// <summary>
        /// The ID is the inherited mId; ScopeID is a separate value.
        /// </summary>
        public Guid ID
        {
            get { return mId; }
        }

        public string Title
        {
            get { return mTitle; }
        }

        public Guid ScopeID
        {
            get { return mScopeId; }
        }

        /// <summary>
        /// It holds nothing that needs releasing.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
