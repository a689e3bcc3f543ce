/*
 * Holds a source list read for restore: title, scope and root folder ids, root folder location,
 * raw list property and content type XML, fields, view fields and a link to its source web. Its
 * properties are read-only getters, and ServerRelativeUrl is built from the root folder's
 * directory and leaf name.
 */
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

        /// <summary>
        /// Returns the stored ArrayList itself, so changes made by one caller are seen by every
        /// other reader.
        /// </summary>
        public ArrayList ViewFields
        {
            get { return mViewFields; }
        }

        public AveSourceFieldCollection Fields
        {
            get { return mFields; }
        }

        /// <summary>
        /// The URL comes from the root folder's mDirName and mLeafName, not from the title. For
        /// example, "/sites/a" with "Docs" gives "/sites/a/Docs", and "/" with "Docs" gives
        /// "/Docs".
        /// </summary>
        public override string ServerRelativeUrl
        {
            get
            {
                string serverRelativeUrl = mDirName;
                if (mDirName != "/")
                {
                    serverRelativeUrl = mDirName + "/";
                }
                return serverRelativeUrl + mLeafName;
            }
        }

        /// <summary>
        /// Raw XML text; nothing here parses or checks it.
        /// </summary>
        public string ListPropertyXML
        {
            get { return mListPropertyXml; }
        }

        public string ContentTypeXml
        {
            get { return mContentTypeXml; }
        }

        /// <summary>
        /// Returns the inherited mId.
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
