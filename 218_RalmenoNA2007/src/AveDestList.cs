/*
 * Holds the state of one destination SharePoint list during a restore: the owning AveDestWeb, the
 * matching AveSourceList, the SPList, and field and content type collections in both Ave and XML
 * form. Every property is a read-only getter. WebID and ServerRelativeUrl are worked out from the
 * destination web rather than stored. Dispose releases nothing, so disposing the list leaves the
 * SPList and the web untouched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Resources;
using System.Xml;
using System.Windows.Forms;

using Microsoft.SharePoint;
using Ralmeno.Common;


namespace Ralmeno.NA2007
{
    [AveVersion("$Revision: 103708 $")]
    public partial class AveDestList : AveNaObject, IDisposable
    {
        EvtaBex mLog;
        AveDestWeb mDestWeb;
        AveSourceList mSourceList;
        SPList mList;
        string mTitle;
        Guid mOldListId;
        AveRestoreItem mRestoreItem;
        string mRootFolderPath;
        string mDefaultViewTitle;
        string mTemplatePath;

        XmlDocument mListProperty;
        AveXmlContentTypeCollection mXmlContentTypes;
        AveContentTypeCollection mContentTypes;

        //only use fields name while generating xmlfieldcollection, data will be handled in list item
        AveXmlFieldCollection mXmlFields;
        AveFieldCollection mFields;

        public Hashtable mOldNewId;

        public Hashtable mAttachments;

        //If list restore as new name, this member will store the old name.
        string mOrigTitle;

        /// <summary>
        /// Builds the URL from the destination web's URL and the list title, not from the root
        /// folder path. The "/" check avoids a double slash, so web "/sites/a" with title "Docs"
        /// gives "/sites/a/Docs", and web "/" gives "/Docs". A null mDestWeb makes this throw
        /// NullReferenceException.
        /// </summary>
        public override string ServerRelativeUrl
        {
            get
            {
                string serverRelativeUrl = mDestWeb.ServerRelativeUrl;
                if (serverRelativeUrl != "/")
                {
                    serverRelativeUrl = serverRelativeUrl + "/";
                }
                return serverRelativeUrl + mTitle;
            }
        }
        //list may only contain blob and created in other web
        public AveDestWeb DestWeb
        {
            get { return mDestWeb; }
        }
        public AveSourceList SourceList
        {
            get { return mSourceList; }
        }

        /// <summary>
        /// Read through mDestWeb on each call, so it follows the destination web's id and needs
        /// mDestWeb to be set.
        /// </summary>
        public Guid WebID
        {
            get { return mDestWeb.WebID; }
        }
        public Guid ListID
        {
            get { return mId; }
        }

        public string Title
        {
            get { return mTitle; }
        }

        /// <summary>
        /// Backslash-separated and built from the title, so title "Docs" gives \Restore Task
        /// List\Docs.
        /// </summary>
        public string AttachmentFolderPath
        {
            get
            {
                //for trunk-branch compatible!
                return @"\Restore Task List" + "\\" + mTitle;
            }
        }

        public SPList SPList
        {
            get { return mList; }
        }

        public AveXmlFieldCollection XmlFields
        {
            get { return mXmlFields; }
        }
        public AveFieldCollection AveFields
        {
            get { return mFields; }
        }

        public AveXmlContentTypeCollection AveXmlContentTypes
        {
            get { return mXmlContentTypes; }
        }
        public AveContentTypeCollection ContentTypes
        {
            get { return mContentTypes; }
        }

        public string OrigTitle
        {
            get { return mOrigTitle; }
        }

        /// <summary>
        /// It holds nothing that needs releasing.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
